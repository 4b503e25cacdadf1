/*
 * Decodes and encodes a reply made of a status int, one byte b1, the three ints pq, e and d, and
 * an optional byte tail, field by field in a fixed order.
 */
using UnityEngine;

public class GC_Key_Msg
{
	public int feedback;
	public byte b1;
	public int pq;
	public int e;
	public int d;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Key_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		// b1 is read with readByte between the status int and pq; Write keeps writeByte at the
		// same position so the ints after it stay aligned.
		this.b1 = reader.readByte();
		this.pq = reader.readInt();
		this.e = reader.readInt();
		this.d = reader.readInt();
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		writer.writeByte( this.b1 );
		writer.writeInt( this.pq );
		writer.writeInt( this.e );
		writer.writeInt( this.d );
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}

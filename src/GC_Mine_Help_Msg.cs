/*
 * Reads and writes a mine help reply made of a status int, a mineId int and an optional byte tail,
 * in one shared order.
 */
using UnityEngine;

public class GC_Mine_Help_Msg
{
	public int feedback;
	public int mineId;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Mine_Help_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		this.mineId = reader.readInt();
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		writer.writeInt( this.mineId );
		// If the array is null or its length differs from optionalSize, only a zero short is
		// written.
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}

/*
 * Carries a kick reply made of a status int, a uid long, a mineId int and an optional byte tail,
 * read and written in the same order.
 */
using UnityEngine;

public class GC_Mine_Kick_Msg
{
	public int feedback;
	public long uid;
	public int mineId;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Mine_Kick_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		// uid is a long between two ints, so Write must keep writeLong at this position or mineId
		// is misread.
		this.uid = reader.readLong();
		this.mineId = reader.readInt();
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		writer.writeLong( this.uid );
		writer.writeInt( this.mineId );
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}

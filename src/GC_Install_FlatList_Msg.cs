/*
 * Carries a status int, six flag ints and an optional byte tail. Read and Write handle the flags
 * strictly from flag1 to flag6, so reordering either side shifts every later field.
 */
using UnityEngine;

public class GC_Install_FlatList_Msg
{
	public int feedback;
	public int flag1;
	public int flag2;
	public int flag3;
	public int flag4;
	public int flag5;
	public int flag6;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Install_FlatList_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		this.flag1 = reader.readInt();
		this.flag2 = reader.readInt();
		this.flag3 = reader.readInt();
		this.flag4 = reader.readInt();
		this.flag5 = reader.readInt();
		this.flag6 = reader.readInt();
		// The size is read as a short, so a positive value tops out at 32767 bytes.
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		writer.writeInt( this.flag1 );
		writer.writeInt( this.flag2 );
		writer.writeInt( this.flag3 );
		writer.writeInt( this.flag4 );
		writer.writeInt( this.flag5 );
		writer.writeInt( this.flag6 );
		// Example: optionalSize 2 with a 2-byte array writes 2 and then both bytes.
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}

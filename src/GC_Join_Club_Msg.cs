/*
 * Reads and writes a join-club reply made of a status int, a short state, a clubId int and an
 * optional byte tail.
 */
using UnityEngine;
using System.Net.Sockets;


public class GC_Join_Club_Msg
{
	public int feedback;
	public short state;
	public int clubId;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Join_Club_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		// state is read as a short, unlike the ints around it, so Write must keep writeShort for
		// it or every later field shifts.
		this.state = reader.readShort();
		this.clubId = reader.readInt();
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		writer.writeShort( this.state );
		writer.writeInt( this.clubId );
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}

/*
 * Serializes an invitation reply made of a status int and an optional byte tail, in the same order
 * both ways.
 */
using UnityEngine;
using System.Net.Sockets;


public class GC_Invitation_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Invitation_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		// With a size of zero or less nothing more is read, so on a fresh instance optionalData
		// stays null.
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}

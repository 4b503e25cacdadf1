/*
 * Serializes a betting reply made of a status int, a diamond int and an optional byte tail, in the
 * same order both ways.
 */
using UnityEngine;
using System.Net.Sockets;


public class GC_Mammon_Betting_Msg
{
	public int feedback;
	public int diamond;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Mammon_Betting_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		this.diamond = reader.readInt();
		// The tail size is a short, and only a value above zero makes Read fetch that many bytes.
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		writer.writeInt( this.diamond );
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}

/*
 * Decodes and encodes a guide progress reply made of status, step and detailedStep ints, then an
 * optional byte tail.
 */
using UnityEngine;
using System.Net.Sockets;


public class GC_Load_Newguide_Msg
{
	public int feedback;
	public int step;
	public int detailedStep;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Load_Newguide_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		// step comes before detailedStep in both Read and Write; swapping them on one side only
		// would exchange their values.
		this.step = reader.readInt();
		this.detailedStep = reader.readInt();
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		writer.writeInt( this.step );
		writer.writeInt( this.detailedStep );
		// optionalSize 5 with a 5-byte array sends 5 and then the bytes; any other combination
		// sends a lone zero.
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}

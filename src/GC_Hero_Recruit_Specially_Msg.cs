/*
 * Handles a reply holding only a status int and an optional byte tail, with Read and Write keeping
 * the same two-step order.
 */
using UnityEngine;

public class GC_Hero_Recruit_Specially_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Hero_Recruit_Specially_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		// Only a positive size pulls bytes; zero or a negative value ends the read and leaves
		// optionalData as it was.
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

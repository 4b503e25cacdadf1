/*
 * Encodes and decodes a bare status int followed by an optional size-prefixed byte block, in
 * matching order.
 */
using UnityEngine;

public class GC_Install_Flag_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Install_Flag_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		// A mismatch between optionalSize and the array, or a null array, writes size zero with no
		// bytes.
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}

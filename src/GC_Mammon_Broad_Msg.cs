/*
 * Decodes and encodes a broadcast holding a status int, a count-prefixed Rolemammon list and an
 * optional byte tail, with Read and Write in matching order.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Net.Sockets;


public class GC_Mammon_Broad_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public List<Rolemammon> mammonList = new List<Rolemammon>();

	public GC_Mammon_Broad_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		
		// A count of zero or less reads nothing, and new entries are appended after any already in
		// mammonList.
		int _mammonListSize = reader.readInt();
		for( int i = 0; i < _mammonListSize; ++i )
		{
			Rolemammon _mammonList = new Rolemammon();
			_mammonList.Read( reader );
			mammonList.Add( _mammonList );
		}
		
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		
		int _mammonListSize = mammonList.Count;
		writer.writeInt( _mammonListSize );
		for( int i = 0; i < _mammonListSize; ++i )
		{
				mammonList[i].Write( writer );
		}
		
		// Example: optionalSize 3 with a null array writes only 0, so no tail bytes follow.
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}

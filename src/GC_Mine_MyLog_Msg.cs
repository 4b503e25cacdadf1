/*
 * Reads and writes a mine log reply made of status and type ints, a count-prefixed MineLogData
 * list and an optional byte tail, in matching order.
 */
using System.Collections.Generic;
using UnityEngine;

public class GC_Mine_MyLog_Msg
{
	public int feedback;
	public int type;
	public short optionalSize;
	public byte[] optionalData;
	public List<MineLogData> logList = new List<MineLogData>();

	public GC_Mine_MyLog_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		this.type = reader.readInt();
		
		// Read appends to logList without clearing it, so reusing an instance keeps the earlier
		// entries.
		int _logListSize = reader.readInt();
		for( int i = 0; i < _logListSize; ++i )
		{
			MineLogData _logList = new MineLogData();
			_logList.Read( reader );
			logList.Add( _logList );
		}
		
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		writer.writeInt( this.type );
		
		int _logListSize = logList.Count;
		writer.writeInt( _logListSize );
		for( int i = 0; i < _logListSize; ++i )
		{
				logList[i].Write( writer );
		}
		
		// The tail is sent only if optionalSize is nonzero and equals the array length; otherwise
		// a zero short is written.
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}

/*
 * Serializes a club log reply as a status int, a count-prefixed LogInfoBean list and an optional
 * byte tail, with Read and Write in the same order.
 */
using System.Collections.Generic;
using UnityEngine;

public class GC_Load_Club_Log_Info_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public List<LogInfoBean> logInfoList = new List<LogInfoBean>();

	public GC_Load_Club_Log_Info_Msg()
	{
	}

	public void Read( MsgReader reader )
	{
		this.feedback = reader.readInt();
		
		// Entries are added to the existing list, so a second Read on the same object leaves both
		// sets of entries in it.
		int _logInfoListSize = reader.readInt();
		for( int i = 0; i < _logInfoListSize; ++i )
		{
			LogInfoBean _logInfoList = new LogInfoBean();
			_logInfoList.Read( reader );
			logInfoList.Add( _logInfoList );
		}
		
		this.optionalSize = reader.readShort();
		if( this.optionalSize > 0 )
			this.optionalData = reader.readBytes( this.optionalSize );
	}

	public void Write( MsgWriter writer )
	{
		writer.writeInt( this.feedback );
		
		int _logInfoListSize = logInfoList.Count;
		writer.writeInt( _logInfoListSize );
		for( int i = 0; i < _logInfoListSize; ++i )
		{
				logInfoList[i].Write( writer );
		}
		
		// Without a matching array the size written is zero, and Read then takes no tail bytes.
		if( this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != this.optionalSize )
			writer.writeShort( 0 );
		else
		{
			writer.writeShort( this.optionalSize );
			writer.writeBytes( this.optionalData );
		}
	}
}

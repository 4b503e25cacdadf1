/*
 * Serializes a feedback code, challengeTimes and buyTimes, then a count-prefixed list of
 * WarDailyPvp entries and an optional byte block. Read and Write walk the fields in this order,
 * and each list entry encodes itself.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;
using wProtocol;

public class GC_WarDaily_ChallengeTimes_Msg
{
	public int	feedback; //反馈错误码
	public int	challengeTimes;
	public int	buyTimes;
	public List<WarDailyPvp>	WaveInfoList;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	public GC_WarDaily_ChallengeTimes_Msg(){			
		WaveInfoList = new List<WarDailyPvp>();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		challengeTimes = reader.readInt();
		buyTimes = reader.readInt();
		// The count is an int; zero or below reads no entries, and each new entry is appended
		// after anything the list already holds.
		int WaveInfoList_Count = reader.readInt();
		for(int i=0; i<WaveInfoList_Count; i++)
		{
			WarDailyPvp tmp_WaveInfoList = new WarDailyPvp();
			tmp_WaveInfoList.Read(reader);
			WaveInfoList.Add(tmp_WaveInfoList);
		}
		optionalSize = reader.readShort(); //可选包长度
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize); //可选包缓冲区
		}
	}
	
	public void Write(MsgWriter writer)       //写数据
	{
		writer.writeInt(feedback); //反馈错误码
		writer.writeInt(challengeTimes);
		writer.writeInt(buyTimes);
		// The written count is the list's current size, so every entry below is covered.
		int WaveInfoList_Count = WaveInfoList.Count;
		writer.writeInt(WaveInfoList_Count);
		for(int i=0; i<WaveInfoList_Count; i++)
		{
			WaveInfoList[i].Write(writer);
		}
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

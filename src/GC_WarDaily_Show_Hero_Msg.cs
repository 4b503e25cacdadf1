/*
 * Serializes a feedback code, a list of HeroXYInfo entries and an optional byte block. The list
 * travels as an int count followed by each entry's own Read or Write output, so both methods must
 * agree on this sequence.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;
using wProtocol;

public class GC_WarDaily_Show_Hero_Msg
{
	public int	feedback; //反馈错误码
	public List<HeroXYInfo>	HeroXYInfoList;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	public GC_WarDaily_Show_Hero_Msg(){			
		HeroXYInfoList = new List<HeroXYInfo>();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		// A count of 0 leaves the list as it was; entries are appended, not replaced.
		int HeroXYInfoList_Count = reader.readInt();
		for(int i=0; i<HeroXYInfoList_Count; i++)
		{
			HeroXYInfo tmp_HeroXYInfoList = new HeroXYInfo();
			tmp_HeroXYInfoList.Read(reader);
			HeroXYInfoList.Add(tmp_HeroXYInfoList);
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
		// Count is captured before writing so the prefix and the loop agree.
		int HeroXYInfoList_Count = HeroXYInfoList.Count;
		writer.writeInt(HeroXYInfoList_Count);
		for(int i=0; i<HeroXYInfoList_Count; i++)
		{
			HeroXYInfoList[i].Write(writer);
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

/*
 * Serializes a feedback code, a levelId, two count-prefixed lists (HeroXYInfo entries, then
 * WarhighestWaveBean entries) and an optional byte block. Read and Write walk these in the same
 * order, and each list entry encodes itself on the shared reader or writer.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;
using wProtocol;

public class GC_WarHighest_Wave_Msg
{
	public int	feedback; //反馈错误码
	public int	levelId;
	public List<HeroXYInfo>	heroXYInfoList;
	public List<WarhighestWaveBean>	warhighestWaveList;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	/// <summary>
	/// Both lists are created here so Read can append to them and Write can take their counts.
	/// </summary>
	public GC_WarHighest_Wave_Msg(){			
		heroXYInfoList = new List<HeroXYInfo>();
		warhighestWaveList = new List<WarhighestWaveBean>();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		levelId = reader.readInt();
		// The hero list's count and entries must be fully consumed before the wave list's count,
		// since the two lists sit back to back.
		int heroXYInfoList_Count = reader.readInt();
		for(int i=0; i<heroXYInfoList_Count; i++)
		{
			HeroXYInfo tmp_heroXYInfoList = new HeroXYInfo();
			tmp_heroXYInfoList.Read(reader);
			heroXYInfoList.Add(tmp_heroXYInfoList);
		}
		int warhighestWaveList_Count = reader.readInt();
		for(int i=0; i<warhighestWaveList_Count; i++)
		{
			WarhighestWaveBean tmp_warhighestWaveList = new WarhighestWaveBean();
			tmp_warhighestWaveList.Read(reader);
			warhighestWaveList.Add(tmp_warhighestWaveList);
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
		writer.writeInt(levelId);
		int heroXYInfoList_Count = heroXYInfoList.Count;
		writer.writeInt(heroXYInfoList_Count);
		for(int i=0; i<heroXYInfoList_Count; i++)
		{
			heroXYInfoList[i].Write(writer);
		}
		// The second count is written only after every hero entry, matching the order Read
		// expects.
		int warhighestWaveList_Count = warhighestWaveList.Count;
		writer.writeInt(warhighestWaveList_Count);
		for(int i=0; i<warhighestWaveList_Count; i++)
		{
			warhighestWaveList[i].Write(writer);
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

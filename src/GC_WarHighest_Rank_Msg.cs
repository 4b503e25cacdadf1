/*
 * Carries a feedback code, a rank int, a list of WarhighestRankBean entries and an optional byte
 * block, serialized in that order by both Read and Write.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;
using wProtocol;

public class GC_WarHighest_Rank_Msg
{
	public int	feedback; //反馈错误码
	public int	rank;
	public List<WarhighestRankBean>	warhighestRank;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	public GC_WarHighest_Rank_Msg(){			
		warhighestRank = new List<WarhighestRankBean>();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		rank = reader.readInt();
		// The list is prefixed by an int count; each entry is read by its own Read and appended
		// after any items already present, and a count of zero or below reads none.
		int warhighestRank_Count = reader.readInt();
		for(int i=0; i<warhighestRank_Count; i++)
		{
			WarhighestRankBean tmp_warhighestRank = new WarhighestRankBean();
			tmp_warhighestRank.Read(reader);
			warhighestRank.Add(tmp_warhighestRank);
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
		writer.writeInt(rank);
		// Count is read once so the prefix matches the entries written.
		int warhighestRank_Count = warhighestRank.Count;
		writer.writeInt(warhighestRank_Count);
		for(int i=0; i<warhighestRank_Count; i++)
		{
			warhighestRank[i].Write(writer);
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

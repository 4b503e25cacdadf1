/*
 * Serializes a feedback code, rank and totleScore ints, a count-prefixed list of WarhighestBean
 * entries and an optional byte block, all in one order that Read and Write share.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;
using wProtocol;

public class GC_WarHighest_Enter_Msg
{
	public int	feedback; //反馈错误码
	public int	rank;
	public int	totleScore;
	public List<WarhighestBean>	warhighestList;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	/// <summary>
	/// The list is created here so Read can append to it and Write can read its Count.
	/// </summary>
	public GC_WarHighest_Enter_Msg(){			
		warhighestList = new List<WarhighestBean>();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		rank = reader.readInt();
		totleScore = reader.readInt();
		// The int count decides how many beans are read; zero or a negative value reads none.
		int warhighestList_Count = reader.readInt();
		for(int i=0; i<warhighestList_Count; i++)
		{
			WarhighestBean tmp_warhighestList = new WarhighestBean();
			tmp_warhighestList.Read(reader);
			warhighestList.Add(tmp_warhighestList);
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
		writer.writeInt(totleScore);
		// Each bean writes its own fields after the count.
		int warhighestList_Count = warhighestList.Count;
		writer.writeInt(warhighestList_Count);
		for(int i=0; i<warhighestList_Count; i++)
		{
			warhighestList[i].Write(writer);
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

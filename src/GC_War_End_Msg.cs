/*
 * Serializes a feedback code, five ints (win, isFast, waveId, num, star), a count-prefixed list of
 * RewardsInfo entries and an optional byte block. Read and Write must visit these in exactly this
 * order, since each value is written without any tag.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;
using wProtocol;

public class GC_War_End_Msg
{
	public int	feedback; //反馈错误码
	public int	win;
	public int	isFast;
	public int	waveId;
	public int	num;
	public int	star;
	public List<RewardsInfo>	RewardsList;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	/// <summary>
	/// RewardsList is made here so Read can add to it and Write can take its Count.
	/// </summary>
	public GC_War_End_Msg(){			
		RewardsList = new List<RewardsInfo>();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		win = reader.readInt();
		isFast = reader.readInt();
		waveId = reader.readInt();
		num = reader.readInt();
		star = reader.readInt();
		// The count is an int; each RewardsInfo reads itself and is appended, and a count of zero
		// or below reads nothing.
		int RewardsList_Count = reader.readInt();
		for(int i=0; i<RewardsList_Count; i++)
		{
			RewardsInfo tmp_RewardsList = new RewardsInfo();
			tmp_RewardsList.Read(reader);
			RewardsList.Add(tmp_RewardsList);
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
		writer.writeInt(win);
		writer.writeInt(isFast);
		writer.writeInt(waveId);
		writer.writeInt(num);
		writer.writeInt(star);
		int RewardsList_Count = RewardsList.Count;
		writer.writeInt(RewardsList_Count);
		for(int i=0; i<RewardsList_Count; i++)
		{
			RewardsList[i].Write(writer);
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

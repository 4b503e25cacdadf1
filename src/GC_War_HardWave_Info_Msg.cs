/*
 * Serializes a feedback code, maxWaveId and fightNum, then three count-prefixed lists in a fixed
 * order (WaveInfo, EliteWaveGiftInfo held in hardWaveGiftList, WarFirstKillInfo) and finally an
 * optional byte block. Read and Write follow the same sequence, and every list element encodes
 * itself through its own Read or Write on the shared reader or writer.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;
using wProtocol;

public class GC_War_HardWave_Info_Msg
{
	public int	feedback; //反馈错误码
	public int	maxWaveId;
	public int	fightNum;
	public List<WaveInfo>	WaveInfoList;
	public List<EliteWaveGiftInfo>	hardWaveGiftList;
	public List<WarFirstKillInfo>	warFirstKillInfoList;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	/// <summary>
	/// All three lists are created here so Read can append to them and Write can read their counts.
	/// </summary>
	public GC_War_HardWave_Info_Msg(){			
		WaveInfoList = new List<WaveInfo>();
		hardWaveGiftList = new List<EliteWaveGiftInfo>();
		warFirstKillInfoList = new List<WarFirstKillInfo>();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		maxWaveId = reader.readInt();
		fightNum = reader.readInt();
		int WaveInfoList_Count = reader.readInt();
		for(int i=0; i<WaveInfoList_Count; i++)
		{
			WaveInfo tmp_WaveInfoList = new WaveInfo();
			tmp_WaveInfoList.Read(reader);
			WaveInfoList.Add(tmp_WaveInfoList);
		}
		// Each list's count is read only after the previous list's entries, so a change to one
		// element type shifts everything read after it.
		int hardWaveGiftList_Count = reader.readInt();
		for(int i=0; i<hardWaveGiftList_Count; i++)
		{
			EliteWaveGiftInfo tmp_hardWaveGiftList = new EliteWaveGiftInfo();
			tmp_hardWaveGiftList.Read(reader);
			hardWaveGiftList.Add(tmp_hardWaveGiftList);
		}
		int warFirstKillInfoList_Count = reader.readInt();
		for(int i=0; i<warFirstKillInfoList_Count; i++)
		{
			WarFirstKillInfo tmp_warFirstKillInfoList = new WarFirstKillInfo();
			tmp_warFirstKillInfoList.Read(reader);
			warFirstKillInfoList.Add(tmp_warFirstKillInfoList);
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
		writer.writeInt(maxWaveId);
		writer.writeInt(fightNum);
		int WaveInfoList_Count = WaveInfoList.Count;
		writer.writeInt(WaveInfoList_Count);
		for(int i=0; i<WaveInfoList_Count; i++)
		{
			WaveInfoList[i].Write(writer);
		}
		int hardWaveGiftList_Count = hardWaveGiftList.Count;
		writer.writeInt(hardWaveGiftList_Count);
		for(int i=0; i<hardWaveGiftList_Count; i++)
		{
			hardWaveGiftList[i].Write(writer);
		}
		// Counts are taken from each list at write time, so the reader gets one count per list
		// immediately before its entries.
		int warFirstKillInfoList_Count = warFirstKillInfoList.Count;
		writer.writeInt(warFirstKillInfoList_Count);
		for(int i=0; i<warFirstKillInfoList_Count; i++)
		{
			warFirstKillInfoList[i].Write(writer);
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

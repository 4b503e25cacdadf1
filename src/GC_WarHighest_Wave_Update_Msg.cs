/*
 * Carries a feedback code, a levelId, a list of WarhighestWaveBean entries and an optional byte
 * block, encoded in that order by Write and decoded in the same order by Read.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;
using wProtocol;

public class GC_WarHighest_Wave_Update_Msg
{
	public int	feedback; //反馈错误码
	public int	levelId;
	public List<WarhighestWaveBean>	warhighestWave;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	public GC_WarHighest_Wave_Update_Msg(){			
		warhighestWave = new List<WarhighestWaveBean>();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		levelId = reader.readInt();
		// An int count precedes the entries; zero or below reads none, and new entries go after
		// any the list already holds.
		int warhighestWave_Count = reader.readInt();
		for(int i=0; i<warhighestWave_Count; i++)
		{
			WarhighestWaveBean tmp_warhighestWave = new WarhighestWaveBean();
			tmp_warhighestWave.Read(reader);
			warhighestWave.Add(tmp_warhighestWave);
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
		int warhighestWave_Count = warhighestWave.Count;
		writer.writeInt(warhighestWave_Count);
		for(int i=0; i<warhighestWave_Count; i++)
		{
			warhighestWave[i].Write(writer);
		}
		// If optionalSize is 4 but optionalData has 2 bytes, length 0 is written and the bytes are
		// dropped.
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

/*
 * Reads and writes a feedback code, a single WarDailyPvp held in WaveInfoList and an optional byte
 * block, in that order.
 */
using UnityEngine;
using FengBao_StaticData;
using wProtocol;

public class GC_Update_WarDailyPvp_Msg
{
	public int	feedback; //反馈错误码
	public WarDailyPvp	WaveInfoList;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	/// <summary>
	/// WaveInfoList must exist before Read, which fills it through its own Read, and before Write.
	/// </summary>
	public GC_Update_WarDailyPvp_Msg(){			
		WaveInfoList = new WarDailyPvp();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		WaveInfoList.Read(reader);
		// A length of zero or less skips the byte read.
		optionalSize = reader.readShort(); //可选包长度
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize); //可选包缓冲区
		}
	}
	
	public void Write(MsgWriter writer)       //写数据
	{
		writer.writeInt(feedback); //反馈错误码
		WaveInfoList.Write(writer);
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

/*
 * Serializes a feedback code, levelId and waveId as ints, followed by a short length and optional
 * bytes; Read and Write keep this exact order.
 */
using UnityEngine;
using FengBao_StaticData;
using wProtocol;

public class GC_WarHighest_Start_Msg
{
	public int	feedback; //反馈错误码
	public int	levelId;
	public int	waveId;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	public GC_WarHighest_Start_Msg(){}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		levelId = reader.readInt();
		waveId = reader.readInt();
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
		writer.writeInt(waveId);
		// The block is sent only when the size is positive and equals optionalData.Length, e.g.
		// size 2 with two bytes; anything else writes 0.
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

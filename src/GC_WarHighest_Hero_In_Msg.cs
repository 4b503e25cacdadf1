/*
 * Serializes a feedback code and a levelId, then an optional byte block. Read and Write use the
 * same order, so a new field must go into both at the same place.
 */
using UnityEngine;
using FengBao_StaticData;
using wProtocol;

public class GC_WarHighest_Hero_In_Msg
{
	public int	feedback; //反馈错误码
	public int	levelId;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	public GC_WarHighest_Hero_In_Msg(){}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		levelId = reader.readInt();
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
		// A bad pairing of size and array writes 0 and no bytes.
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

/*
 * Holds a feedback code and an optional byte block; Read and Write share the layout of an int
 * code, a short length, then that many bytes.
 */
using UnityEngine;
using FengBao_StaticData;
using wProtocol;

public class GC_WarDaily_Hero_In_Msg
{
	public int	feedback; //反馈错误码
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	public GC_WarDaily_Hero_In_Msg(){}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		optionalSize = reader.readShort(); //可选包长度
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize); //可选包缓冲区
		}
	}
	
	public void Write(MsgWriter writer)       //写数据
	{
		writer.writeInt(feedback); //反馈错误码
		// E.g. optionalSize 3 with optionalData null writes a bare 0.
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

/*
 * Carries only a feedback code and an optional byte block: Read takes the int, the short length
 * and, when that length is positive, that many bytes, and Write emits the same layout.
 */
using UnityEngine;
using FengBao_StaticData;
using wProtocol;

public class GC_Update_SelfHeroList_Msg
{
	public int	feedback; //反馈错误码
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	public GC_Update_SelfHeroList_Msg(){}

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
		// An inconsistent size or array writes 0, keeping the layout readable.
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

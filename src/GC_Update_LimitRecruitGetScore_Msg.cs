/*
 * Serializes a feedback code, a scoreId and an optional byte block. Read and Write handle the same
 * fields in the same order, so a reordering in one must be mirrored in the other.
 */
using UnityEngine;
using FengBao_StaticData;
using wProtocol;

public class GC_Update_LimitRecruitGetScore_Msg
{
	public int	feedback; //反馈错误码
	public int	scoreId;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	public GC_Update_LimitRecruitGetScore_Msg(){}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		scoreId = reader.readInt();
		optionalSize = reader.readShort(); //可选包长度
		// A length of zero or below reads no bytes and leaves optionalData as it was.
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize); //可选包缓冲区
		}
	}
	
	public void Write(MsgWriter writer)       //写数据
	{
		writer.writeInt(feedback); //反馈错误码
		writer.writeInt(scoreId);
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

/*
 * Serializes a feedback code and four ints, rank, totleScore, levelId and levelScore, then an
 * optional byte block. The int order in Write must mirror Read exactly, since the values are
 * written with no field names.
 */
using UnityEngine;
using FengBao_StaticData;
using wProtocol;

public class GC_WarHighest_Update_Msg
{
	public int	feedback; //反馈错误码
	public int	rank;
	public int	totleScore;
	public int	levelId;
	public int	levelScore;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	public GC_WarHighest_Update_Msg(){}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		rank = reader.readInt();
		totleScore = reader.readInt();
		levelId = reader.readInt();
		levelScore = reader.readInt();
		// The block length is a short, and a length of zero or below means no bytes follow.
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
		writer.writeInt(levelId);
		writer.writeInt(levelScore);
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

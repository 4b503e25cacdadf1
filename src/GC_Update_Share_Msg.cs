/*
 * Serializes a feedback code, a nested Share and an optional byte block, with the Share reading
 * and writing its own fields in between.
 */
using UnityEngine;
using FengBao_StaticData;
using wProtocol;

public class GC_Update_Share_Msg
{
	public int	feedback; //反馈错误码
	public Share	share;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	/// <summary>
	/// share is created here because Read fills it in place instead of replacing it.
	/// </summary>
	public GC_Update_Share_Msg(){			
		share = new Share();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		share.Read(reader);
		optionalSize = reader.readShort(); //可选包长度
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize); //可选包缓冲区
		}
	}
	
	public void Write(MsgWriter writer)       //写数据
	{
		writer.writeInt(feedback); //反馈错误码
		share.Write(writer);
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

/*
 * Serializes a feedback code, an OffOnBean and an optional byte block; the nested bean reads and
 * writes its own fields between the code and the block length.
 */
using UnityEngine;
using FengBao_StaticData;
using wProtocol;

public class GC_Update_Offon_Msg
{
	public int	feedback; //反馈错误码
	public OffOnBean	offOnDataList;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	public GC_Update_Offon_Msg(){			
		offOnDataList = new OffOnBean();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		offOnDataList.Read(reader);
		// The short length is always present; the bytes follow only when it is above zero.
		optionalSize = reader.readShort(); //可选包长度
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize); //可选包缓冲区
		}
	}
	
	public void Write(MsgWriter writer)       //写数据
	{
		writer.writeInt(feedback); //反馈错误码
		offOnDataList.Write(writer);
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

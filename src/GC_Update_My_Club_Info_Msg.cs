/*
 * Reads and writes a feedback code, a nested MyInfoBean and an optional trailing byte block, with
 * Read consuming exactly what Write produces.
 */
using UnityEngine;
using FengBao_StaticData;
using wProtocol;

public class GC_Update_My_Club_Info_Msg
{
	public int	feedback; //反馈错误码
	public MyInfoBean	myInfo;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	/// <summary>
	/// myInfo must exist before Read, which fills it in place, and before Write, which calls into
	/// it.
	/// </summary>
	public GC_Update_My_Club_Info_Msg(){			
		myInfo = new MyInfoBean();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		myInfo.Read(reader);
		optionalSize = reader.readShort(); //可选包长度
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize); //可选包缓冲区
		}
	}
	
	public void Write(MsgWriter writer)       //写数据
	{
		writer.writeInt(feedback); //反馈错误码
		myInfo.Write(writer);
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

/*
 * Serializes a feedback code, one WaveInfo object (the field and its type share a name) and an
 * optional byte block, in the same order for Read and Write.
 */
using UnityEngine;
using FengBao_StaticData;
using wProtocol;

public class GC_Update_WavePvp_Msg
{
	public int	feedback; //反馈错误码
	public WaveInfo	WaveInfo;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	/// <summary>
	/// The WaveInfo instance is created here so Read can fill it in place.
	/// </summary>
	public GC_Update_WavePvp_Msg(){			
		WaveInfo = new WaveInfo();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		WaveInfo.Read(reader);
		optionalSize = reader.readShort(); //可选包长度
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize); //可选包缓冲区
		}
	}
	
	public void Write(MsgWriter writer)       //写数据
	{
		writer.writeInt(feedback); //反馈错误码
		WaveInfo.Write(writer);
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

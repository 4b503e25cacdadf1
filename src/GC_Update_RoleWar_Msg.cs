/*
 * Serializes a feedback code, a RoleWarBean and an optional byte block; the bean handles its own
 * fields between the code and the short length.
 */
using UnityEngine;
using FengBao_StaticData;
using wProtocol;

public class GC_Update_RoleWar_Msg
{
	public int	feedback; //反馈错误码
	public RoleWarBean	roleWarBean;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	public GC_Update_RoleWar_Msg(){			
		roleWarBean = new RoleWarBean();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		roleWarBean.Read(reader);
		// The length is read before the block, so a value of zero or below leaves optionalData
		// untouched.
		optionalSize = reader.readShort(); //可选包长度
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize); //可选包缓冲区
		}
	}
	
	public void Write(MsgWriter writer)       //写数据
	{
		writer.writeInt(feedback); //反馈错误码
		roleWarBean.Write(writer);
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

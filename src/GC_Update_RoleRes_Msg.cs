/*
 * Carries a feedback code, a RoleResBean and an optional byte block, converted to and from the
 * wire in that fixed order.
 */
using UnityEngine;
using FengBao_StaticData;
using wProtocol;

public class GC_Update_RoleRes_Msg
{
	public int	feedback; //反馈错误码
	public RoleResBean	roleResBean;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	/// <summary>
	/// roleResBean is created up front because Read fills the existing instance and Write calls
	/// into it.
	/// </summary>
	public GC_Update_RoleRes_Msg(){			
		roleResBean = new RoleResBean();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		roleResBean.Read(reader);
		optionalSize = reader.readShort(); //可选包长度
		if(optionalSize > 0)
		{
			// readBytes is asked for exactly optionalSize bytes.
			optionalData = reader.readBytes(optionalSize); //可选包缓冲区
		}
	}
	
	public void Write(MsgWriter writer)       //写数据
	{
		writer.writeInt(feedback); //反馈错误码
		roleResBean.Write(writer);
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

/*
 * Serializes a feedback code, a list of OpenFunctionBean entries and an optional byte block. The
 * list goes on the wire as an int count followed by each entry's own encoding, and Read and Write
 * must keep that order.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;
using wProtocol;

public class GC_Update_OpenFunction_Msg
{
	public int	feedback; //反馈错误码
	public List<OpenFunctionBean>	openFunctionList;
	public short	optionalSize; //可选包长度
	public byte[]	optionalData; //可选包

	public GC_Update_OpenFunction_Msg(){			
		openFunctionList = new List<OpenFunctionBean>();
	}

	public void Read(MsgReader reader)        //读数据
	{ 
		feedback = reader.readInt(); //反馈错误码
		// A count of zero or less reads no entries, and new entries are appended after any the
		// list already holds.
		int openFunctionList_Count = reader.readInt();
		for(int i=0; i<openFunctionList_Count; i++)
		{
			OpenFunctionBean tmp_openFunctionList = new OpenFunctionBean();
			tmp_openFunctionList.Read(reader);
			openFunctionList.Add(tmp_openFunctionList);
		}
		optionalSize = reader.readShort(); //可选包长度
		if(optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize); //可选包缓冲区
		}
	}
	
	public void Write(MsgWriter writer)       //写数据
	{
		writer.writeInt(feedback); //反馈错误码
		// Count is taken once, so the written prefix matches the entries that follow.
		int openFunctionList_Count = openFunctionList.Count;
		writer.writeInt(openFunctionList_Count);
		for(int i=0; i<openFunctionList_Count; i++)
		{
			openFunctionList[i].Write(writer);
		}
		if(optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		writer.writeShort(0);//可选包长度
		else
		{
			writer.writeShort(optionalSize);//可选包长度
			writer.writeBytes(optionalData);//可选包缓冲区
		}
	}


}

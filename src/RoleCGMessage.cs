/*
 * Builds and sends role requests. Each static method gets a writer for its message id from
 * ObtainWriter and keeps it in the shared static msgWriter field. It then writes its arguments in
 * a fixed order, appends a zero short and calls SendPackage with needWait passed through. Every
 * method reassigns that same static field, so one request has to finish writing before another
 * begins.
 */
using UnityEngine;
using System.Collections.Generic;

// 角色数据协议
public class RoleCGMessage : CGMessage
{
	public RoleCGMessage ():base(){}
	
	// 发送 异步请求角色的数据列表 (13000)
	public static void CG_Aync_Request(List<short> requestIdList, bool needWait = true)
	{
		msgWriter = ObtainWriter(13000);
		
		int i; 
		// The list goes out as an int count followed by one short per entry. For ids [5, 7] the
		// body is int 2, short 5, short 7, short 0. An empty list writes only the count 0. A null
		// list throws here, before anything is sent.
		int length = requestIdList.Count;
		msgWriter.writeInt(length);
		for (i = 0; i < length; i ++)
		{
			msgWriter.writeShort(requestIdList[i]);
		}
		
		msgWriter.writeShort(0); //注册协议用
					
		//发协议请求
		msgWriter.SendPackage(needWait);		
	}
	
	// 发送 请求加载首次登陆角色数据 (13002)
	public static void CG_Loading_Role(bool needWait = true)
	{
		msgWriter = ObtainWriter(13002);
		
		msgWriter.writeShort(0); //注册协议用
					
		//发协议请求
		msgWriter.SendPackage(needWait);		
	}
	
	// 发送 登陆后请求新手提示方案完成 (13007)
	public static void CG_CompleteNewWave(bool needWait = true)
	{
		msgWriter = ObtainWriter(13007);
		
		msgWriter.writeShort(0); //注册协议用
					
		//发协议请求
		msgWriter.SendPackage(needWait);		
	}
	
	// 发送 请求随机角色名 (13009)
	public static void CG_ReFreshname(bool needWait = true)
	{
		msgWriter = ObtainWriter(13009);
		
		msgWriter.writeShort(0); //注册协议用
					
		//发协议请求
		msgWriter.SendPackage(needWait);		
	}
	
	// 发送 请求改名 (13011)
	public static void CG_Rename(string name, bool needWait = true)
	{
		msgWriter = ObtainWriter(13011);
		
		msgWriter.writeUTF(name);
		msgWriter.writeShort(0); //注册协议用
					
		//发协议请求
		msgWriter.SendPackage(needWait);		
	}
	
	// 发送 请求绑定账号 (13013)
	public static void CG_Role_Bind(long bindPassportId, string bindUniqueKey, bool needWait = true)
	{
		msgWriter = ObtainWriter(13013);
		
		// The long comes before the string, and the layout depends on that order.
		msgWriter.writeLong(bindPassportId);
		msgWriter.writeUTF(bindUniqueKey);
		msgWriter.writeShort(0); //注册协议用
					
		//发协议请求
		msgWriter.SendPackage(needWait);		
	}
	
	// 发送 请求更改头像头像 (13017)
	public static void CG_Change_HeadIcon(int headIconId, bool needWait = true)
	{
		msgWriter = ObtainWriter(13017);
		
		msgWriter.writeInt(headIconId);
		msgWriter.writeShort(0); //注册协议用
					
		//发协议请求
		msgWriter.SendPackage(needWait);		
	}
}

/*
 * Sends 12500 and 12503, neither with any field before the trailing short 0, and passes needWait
 * to SendPackage.
 */
using UnityEngine;

#region 消息构造类

public  class PhysicalCGMessage : CGMessage
{

	public  static void CG_Show_Physical(bool needWait = true)
	{
		msgWriter = ObtainWriter(12500);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Free_Add_Physical(bool needWait = true)
	{
		msgWriter = ObtainWriter(12503);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

}

#endregion

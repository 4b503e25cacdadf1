/*
 * Sends request 12001 with one rechargeId int and a trailing short 0, passing needWait to
 * SendPackage.
 */
using UnityEngine;

#region 消息构造类

public  class MonthCardCGMessage : CGMessage
{

	public  static void CG_Get_MonthCard(int rechargeId , bool needWait = true)
	{
		msgWriter = ObtainWriter(12001);
		msgWriter.writeInt(rechargeId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

}

#endregion

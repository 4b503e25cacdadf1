/*
 * Sends three shop requests. 12100 and 12101 carry only the trailing short 0, and 12104 carries a
 * shopId int before it. Each time, needWait is passed through to SendPackage.
 */
using UnityEngine;

#region 消息构造类

public  class MysteryShopCGMessage : CGMessage
{

	public  static void CG_Show_MysteryShop(bool needWait = true)
	{
		msgWriter = ObtainWriter(12100);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Refresh_MysteryShop(bool needWait = true)
	{
		msgWriter = ObtainWriter(12101);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Buy_MysteryShop(int shopId , bool needWait = true)
	{
		msgWriter = ObtainWriter(12104);
		msgWriter.writeInt(shopId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

}

#endregion

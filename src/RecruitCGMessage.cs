/*
 * Sends 12800 with no fields, and 12803 with recruitId then isFree as ints. Each request ends with
 * a short 0 before SendPackage.
 */
using UnityEngine;

#region 消息构造类

public  class RecruitCGMessage : CGMessage
{

	public  static void CG_Show_Recruit(bool needWait = true)
	{
		msgWriter = ObtainWriter(12800);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Hero_Recruit(int recruitId, int isFree , bool needWait = true)
	{
		msgWriter = ObtainWriter(12803);
		msgWriter.writeInt(recruitId);
		msgWriter.writeInt(isFree);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

}

#endregion

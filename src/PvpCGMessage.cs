/*
 * Sends PVP requests 12600 (long roleId) and 12602 (long pvpBattleId). Each field is followed by a
 * short 0, and needWait is passed to SendPackage.
 */
using UnityEngine;

#region 消息构造类

public  class PvpCGMessage : CGMessage
{

	public  static void CG_PVP_Battle(long roleId , bool needWait = true)
	{
		msgWriter = ObtainWriter(12600);
		msgWriter.writeLong(roleId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_PVP_Battle_Report(long pvpBattleId , bool needWait = true)
	{
		msgWriter = ObtainWriter(12602);
		msgWriter.writeLong(pvpBattleId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

}

#endregion

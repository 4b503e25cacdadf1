/*
 * Sends 12700 and 12702, each with one rankType int and a trailing short 0. The two requests share
 * this layout and differ only in id.
 */
using UnityEngine;

#region 消息构造类

public  class RankCGMessage : CGMessage
{

	public  static void CG_Show_Rank(int rankType , bool needWait = true)
	{
		msgWriter = ObtainWriter(12700);
		msgWriter.writeInt(rankType);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public  static void CG_Self_Rank(int rankType , bool needWait = true)
	{
		msgWriter = ObtainWriter(12702);
		msgWriter.writeInt(rankType);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

}

#endregion

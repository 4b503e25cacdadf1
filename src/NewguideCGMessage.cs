using UnityEngine;

#region 消息构造类

public  class NewguideCGMessage : CGMessage
{

	/// <summary>
	/// Sends step and detailedStep in that order, as two ints, then the size of an empty optional block
	/// (a short 0), as CG_Sync_Newguide_Msg.Read reads them.
	/// </summary>
	public  static void CG_Sync_Newguide(int step , int detailedStep , bool needWait = true)
	{
		msgWriter = ObtainWriter(12200);
		msgWriter.writeInt(step);
		msgWriter.writeInt(detailedStep);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

}

#endregion

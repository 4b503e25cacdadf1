using UnityEngine;

#region 消息构造类

public  class NewguideCGMessage : CGMessage
{

	/// <summary>
	/// Sends step and detailedStep in that order, as two ints.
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

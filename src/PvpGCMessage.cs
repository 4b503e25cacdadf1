/*
 * Decodes reply 12601 and forwards it to PvpGCHandler.GC_PVP_Battle, unless
 * MUtils.ShowGCMessageError returns true for its feedback.
 */
#region 接收消息类

public class PvpGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
        Register(12601, new SocketCallbackFunc(GC_PVP_Battle));
	}

	public void GC_PVP_Battle(MsgReader reader)
	{
		GC_PVP_Battle_Msg msg = new GC_PVP_Battle_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			PvpGCHandler.GC_PVP_Battle(msg);
		}
	}

}
#endregion

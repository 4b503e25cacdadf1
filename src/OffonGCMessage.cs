/*
 * Decodes replies 12300 and 12301 and forwards each to OffonGCHandler. If
 * MUtils.ShowGCMessageError returns true for the reply's feedback, the handler is not called.
 */
#region 接收消息类

public class OffonGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
        Register(12300, new SocketCallbackFunc(GC_Offon));
		Register(12301, new SocketCallbackFunc(GC_Update_Offon));
	}

	public void GC_Offon(MsgReader reader)
	{
		GC_Offon_Msg msg = new GC_Offon_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			OffonGCHandler.GC_Offon(msg);
		}
	}

	public void GC_Update_Offon(MsgReader reader)
	{
		GC_Update_Offon_Msg msg = new GC_Update_Offon_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			OffonGCHandler.GC_Update_Offon(msg);
		}
	}

}
#endregion

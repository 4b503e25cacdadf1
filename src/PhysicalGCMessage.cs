/*
 * Binds 12501, 12502 and 12504 to methods that read each reply into its message type. Each
 * forwards the message to PhysicalGCHandler only when MUtils.ShowGCMessageError returns false for
 * feedback.
 */
#region 接收消息类

public class PhysicalGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
        Register(12501, new SocketCallbackFunc(GC_Show_Physical));
		// 12501 follows the 12500 request and 12504 follows the 12503 request. 12502 lies between
		// them.
		Register(12502, new SocketCallbackFunc(GC_Update_Physical));
		Register(12504, new SocketCallbackFunc(GC_Free_Add_Physical));
	}

	public void GC_Show_Physical(MsgReader reader)
	{
		GC_Show_Physical_Msg msg = new GC_Show_Physical_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			PhysicalGCHandler.GC_Show_Physical(msg);
		}
	}

	public void GC_Update_Physical(MsgReader reader)
	{
		GC_Update_Physical_Msg msg = new GC_Update_Physical_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			PhysicalGCHandler.GC_Update_Physical(msg);
		}
	}

	public void GC_Free_Add_Physical(MsgReader reader)
	{
		GC_Free_Add_Physical_Msg msg = new GC_Free_Add_Physical_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			PhysicalGCHandler.GC_Free_Add_Physical(msg);
		}
	}

}
#endregion

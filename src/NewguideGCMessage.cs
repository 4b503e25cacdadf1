/*
 * Handles four guide and function-unlock replies, ids 12201 to 12204. CollectObservers binds each
 * id to a method. Each method reads the payload into its own message type and calls the same-named
 * NewguideGCHandler method only if MUtils.ShowGCMessageError returns false for feedback.
 */
#region 接收消息类

public class NewguideGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
        // 12201 directly follows 12200, the only request id that NewguideCGMessage sends. 12202 to
        // 12204 are also bound here.
        Register(12201, new SocketCallbackFunc(GC_Load_Newguide));
		Register(12202, new SocketCallbackFunc(GC_Load_OpenFunction));
		Register(12203, new SocketCallbackFunc(GC_Update_OpenFunction));
		Register(12204, new SocketCallbackFunc(GC_Check_OpenFunction));
	}

	public void GC_Load_Newguide(MsgReader reader)
	{
		GC_Load_Newguide_Msg msg = new GC_Load_Newguide_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			NewguideGCHandler.GC_Load_Newguide(msg);
		}
	}

	public void GC_Load_OpenFunction(MsgReader reader)
	{
		GC_Load_OpenFunction_Msg msg = new GC_Load_OpenFunction_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			NewguideGCHandler.GC_Load_OpenFunction(msg);
		}
	}

	public void GC_Update_OpenFunction(MsgReader reader)
	{
		GC_Update_OpenFunction_Msg msg = new GC_Update_OpenFunction_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			NewguideGCHandler.GC_Update_OpenFunction(msg);
		}
	}

	public void GC_Check_OpenFunction(MsgReader reader)
	{
		GC_Check_OpenFunction_Msg msg = new GC_Check_OpenFunction_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			NewguideGCHandler.GC_Check_OpenFunction(msg);
		}
	}

}
#endregion

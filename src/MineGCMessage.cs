/*
 * Receives mine replies. CollectObservers binds nine reply ids to methods. Each method decodes the
 * bytes into its own message type with Read. It then passes the message to the same-named
 * MineGCHandler static method only when MUtils.ShowGCMessageError returns false for the feedback
 * field. When that call returns true, the decoded message goes no further.
 */
#region 接收消息类

public class MineGCMessage : GCMessage
{
	/// <summary>
	/// Each reply id is its request id plus one. For example, 14619 answers CG_Mine_LogData (14618)
	/// and is dispatched to GC_Mine_MyLog, even though the names differ.
	/// </summary>
	protected override void CollectObservers()
	{
        Register(14601, new SocketCallbackFunc(GC_Tab_Data));
		Register(14603, new SocketCallbackFunc(GC_Mine_Data));
		Register(14605, new SocketCallbackFunc(GC_Mine_Occupy));
		Register(14607, new SocketCallbackFunc(GC_Mine_Help));
		Register(14609, new SocketCallbackFunc(GC_Mine_Kick));
		Register(14611, new SocketCallbackFunc(GC_Mine_SetTime));
		Register(14613, new SocketCallbackFunc(GC_Mine_GiveUp));
		Register(14621, new SocketCallbackFunc(GC_Mine_Helper_GiveUp));
		Register(14619, new SocketCallbackFunc(GC_Mine_MyLog));
	}

	/// <summary>
	/// Read must run before the feedback check, because feedback is a field of the decoded message.
	/// The same decode, check and forward steps repeat in every method below.
	/// </summary>
	public void GC_Tab_Data(MsgReader reader)
	{
		GC_Tab_Data_Msg msg = new GC_Tab_Data_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			MineGCHandler.GC_Tab_Data(msg);
		}
	}

	public void GC_Mine_Data(MsgReader reader)
	{
		GC_Mine_Data_Msg msg = new GC_Mine_Data_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			MineGCHandler.GC_Mine_Data(msg);
		}
	}

	public void GC_Mine_Occupy(MsgReader reader)
	{
		GC_Mine_Occupy_Msg msg = new GC_Mine_Occupy_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			MineGCHandler.GC_Mine_Occupy(msg);
		}
	}

	public void GC_Mine_Help(MsgReader reader)
	{
		GC_Mine_Help_Msg msg = new GC_Mine_Help_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			MineGCHandler.GC_Mine_Help(msg);
		}
	}

	public void GC_Mine_Kick(MsgReader reader)
	{
		GC_Mine_Kick_Msg msg = new GC_Mine_Kick_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			MineGCHandler.GC_Mine_Kick(msg);
		}
	}

	public void GC_Mine_SetTime(MsgReader reader)
	{
		GC_Mine_SetTime_Msg msg = new GC_Mine_SetTime_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			MineGCHandler.GC_Mine_SetTime(msg);
		}
	}

	public void GC_Mine_GiveUp(MsgReader reader)
	{
		GC_Mine_GiveUp_Msg msg = new GC_Mine_GiveUp_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			MineGCHandler.GC_Mine_GiveUp(msg);
		}
	}

	public void GC_Mine_Helper_GiveUp(MsgReader reader)
	{
		GC_Mine_Helper_GiveUp_Msg msg = new GC_Mine_Helper_GiveUp_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			MineGCHandler.GC_Mine_Helper_GiveUp(msg);
		}
	}

	public void GC_Mine_MyLog(MsgReader reader)
	{
		GC_Mine_MyLog_Msg msg = new GC_Mine_MyLog_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			MineGCHandler.GC_Mine_MyLog(msg);
		}
	}

}
#endregion

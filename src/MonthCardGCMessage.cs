/*
 * Decodes replies 12000 and 12002 into their message types. Each is forwarded to
 * MonthCardGCHandler only when MUtils.ShowGCMessageError returns false for its feedback. 12002 is
 * the id right after the 12001 request.
 */
#region 接收消息类

public class MonthCardGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
        Register(12000, new SocketCallbackFunc(GC_Show_MonthCard_Info));
		Register(12002, new SocketCallbackFunc(GC_Update_MonthCard_Info));
	}

	public void GC_Show_MonthCard_Info(MsgReader reader)
	{
		GC_Show_MonthCard_Info_Msg msg = new GC_Show_MonthCard_Info_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			MonthCardGCHandler.GC_Show_MonthCard_Info(msg);
		}
	}

	public void GC_Update_MonthCard_Info(MsgReader reader)
	{
		GC_Update_MonthCard_Info_Msg msg = new GC_Update_MonthCard_Info_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			MonthCardGCHandler.GC_Update_MonthCard_Info(msg);
		}
	}

}
#endregion

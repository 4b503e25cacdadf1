/*
 * Binds 12801, 12802 and 12804 to methods that read the reply. Each forwards it to
 * RecruitGCHandler only when MUtils.ShowGCMessageError returns false for feedback.
 */
#region 接收消息类

public class RecruitGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
        Register(12801, new SocketCallbackFunc(GC_Show_Recruit));
		// 12801 and 12802 follow the 12800 request. 12804 follows 12803, the CG_Hero_Recruit id,
		// and goes to GC_Hero_Recruit.
		Register(12802, new SocketCallbackFunc(GC_Hero_Recruit_Specially));
		Register(12804, new SocketCallbackFunc(GC_Hero_Recruit));
	}

	public void GC_Show_Recruit(MsgReader reader)
	{
		GC_Show_Recruit_Msg msg = new GC_Show_Recruit_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			RecruitGCHandler.GC_Show_Recruit(msg);
		}
	}

	public void GC_Hero_Recruit_Specially(MsgReader reader)
	{
		GC_Hero_Recruit_Specially_Msg msg = new GC_Hero_Recruit_Specially_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			RecruitGCHandler.GC_Hero_Recruit_Specially(msg);
		}
	}

	public void GC_Hero_Recruit(MsgReader reader)
	{
		GC_Hero_Recruit_Msg msg = new GC_Hero_Recruit_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			RecruitGCHandler.GC_Hero_Recruit(msg);
		}
	}

}
#endregion

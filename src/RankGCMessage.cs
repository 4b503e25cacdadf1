/*
 * Decodes four rank replies into their message types. For each one, the same-named RankGCHandler
 * method is called only when MUtils.ShowGCMessageError returns false for the reply's feedback.
 */
#region 接收消息类

public class RankGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
        Register(12701, new SocketCallbackFunc(GC_Show_Rank));
		// 12704 and 12705 are registered between 12701 and 12703. 12701 follows the 12700 request
		// and 12703 follows 12702, while 12704 and 12705 come after both.
		Register(12704, new SocketCallbackFunc(GC_HeroShow_Rank));
		Register(12705, new SocketCallbackFunc(GC_EquipOrnamentsShow_Rank));
		Register(12703, new SocketCallbackFunc(GC_Self_Rank));
	}

	public void GC_Show_Rank(MsgReader reader)
	{
		GC_Show_Rank_Msg msg = new GC_Show_Rank_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			RankGCHandler.GC_Show_Rank(msg);
		}
	}

	public void GC_HeroShow_Rank(MsgReader reader)
	{
		GC_HeroShow_Rank_Msg msg = new GC_HeroShow_Rank_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			RankGCHandler.GC_HeroShow_Rank(msg);
		}
	}

	public void GC_EquipOrnamentsShow_Rank(MsgReader reader)
	{
		GC_EquipOrnamentsShow_Rank_Msg msg = new GC_EquipOrnamentsShow_Rank_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			RankGCHandler.GC_EquipOrnamentsShow_Rank(msg);
		}
	}

	public void GC_Self_Rank(MsgReader reader)
	{
		GC_Self_Rank_Msg msg = new GC_Self_Rank_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			RankGCHandler.GC_Self_Rank(msg);
		}
	}

}
#endregion

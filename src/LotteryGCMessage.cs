/// <summary>
/// Decodes lottery replies on 11701, 11703 and 11709, each one above a LotteryCGMessage request
/// opcode, and forwards them to LotteryGCHandler.
/// </summary>
public class LotteryGCMessage : GCMessage
{
	public LotteryGCMessage ()
	{
	}

	protected override void CollectObservers ()
	{
		Register (11701, GC_Show_Lottery);
		Register (11703, GC_Lottery);
		Register (11709, GC_Get_Lottery_BroadCast);
	}

	public void GC_Show_Lottery (MsgReader reader)
	{
		GC_Show_Lottery_Msg resp = new GC_Show_Lottery_Msg ();
		resp.Read (reader);
		// The feedback check follows Read because it needs the decoded feedback; a true result
		// stops the reply from reaching LotteryGCHandler.
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}

		LotteryGCHandler.GC_Show_Lottery (resp);
	}

	public void GC_Lottery (MsgReader reader)
	{
		GC_Lottery_Msg resp = new GC_Lottery_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		LotteryGCHandler.GC_Lottery (resp);
	}

	public void GC_Get_Lottery_BroadCast (MsgReader reader)
	{
		GC_Get_Lottery_BroadCast_Msg resp = new GC_Get_Lottery_BroadCast_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		LotteryGCHandler.GC_Get_Lottery_BroadCast (resp);
	}
}

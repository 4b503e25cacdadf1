/// <summary>
/// Decodes the three level-up fund replies and forwards each to LevelupfundGCHandler. Each reply is
/// read first, and the handler returns early when the feedback check returns true.
/// </summary>
public class LevelupfundGCMessage : GCMessage
{
	public LevelupfundGCMessage ()
	{
	}

	protected override void CollectObservers ()
	{
		// 11501, 11503 and 11505 are each one above the opcodes LevelupfundCGMessage sends: 11500,
		// 11502 and 11504.
		Register (11501, GC_Show_LevelUpFund);
		Register (11503, GC_Active_LevelUpFund);
		Register (11505, GC_Award_LevelUpFund);
	}

	public void GC_Show_LevelUpFund (MsgReader reader)
	{
		GC_Show_LevelUpFund_Msg resp = new GC_Show_LevelUpFund_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}

		LevelupfundGCHandler.GC_Show_LevelUpFund (resp);
	}

	public void GC_Active_LevelUpFund (MsgReader reader)
	{
		GC_Active_LevelUpFund_Msg resp = new GC_Active_LevelUpFund_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}

		LevelupfundGCHandler.GC_Active_LevelUpFund (resp);
	}

	public void GC_Award_LevelUpFund (MsgReader reader)
	{
		GC_Award_LevelUpFund_Msg resp = new GC_Award_LevelUpFund_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		LevelupfundGCHandler.GC_Award_LevelUpFund (resp);
	}
}

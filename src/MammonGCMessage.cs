/// <summary>
/// Decodes mammon betting, broadcast and info replies and forwards each to MammonGCHandler. Each
/// handler returns early when MUtils.ShowGCMessageError returns true for the feedback.
/// </summary>
public class MammonGCMessage : GCMessage
{
	public MammonGCMessage ()
	{
	}

	protected override void CollectObservers ()
	{
		Register (11901, GC_Mammon_Betting);
		Register (11903, GC_Mammon_Broad);
		// 11904 is not one above either opcode MammonCGMessage sends (11900 and 11902), which pair
		// with 11901 and 11903 by the plus-one pattern.
		Register (11904, GC_Get_MammonInfo);
	}

	public void GC_Mammon_Betting (MsgReader reader)
	{
		GC_Mammon_Betting_Msg resp = new GC_Mammon_Betting_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}

		MammonGCHandler.GC_Mammon_Betting (resp);
	}

	public void GC_Mammon_Broad (MsgReader reader)
	{
		GC_Mammon_Broad_Msg resp = new GC_Mammon_Broad_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}

		MammonGCHandler.GC_Mammon_Broad (resp);
	}

	public void GC_Get_MammonInfo (MsgReader reader)
	{
		GC_Get_MammonInfo_Msg resp = new GC_Get_MammonInfo_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		MammonGCHandler.GC_Get_MammonInfo (resp);
	}
}

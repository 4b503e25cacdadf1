/// <summary>
/// Decodes hero replies and forwards each to the same-named HeronewGCHandler method.
/// CollectObservers maps six opcodes. Each handler reads a typed message from the MsgReader and
/// returns without forwarding when MUtils.ShowGCMessageError returns true for its feedback;
/// otherwise it passes the message on.
/// </summary>
public class HeronewGCMessage : GCMessage
{
	public HeronewGCMessage ()
	{
	}

	protected override void CollectObservers ()
	{
		Register (11301, GC_HeroFragment_ShowList);
		// 11302, 11303 and 11304 are not one above any opcode HeronewCGMessage sends. 11301, 11308
		// and 11310 are one above 11300, 11307 and 11309.
		Register (11302, GC_HeroDetailedList_Show);
		Register (11303, GC_HeroDecomposeList);
		Register (11304, GC_HeroSkill_Show);
		Register (11308, GC_Update_HeroFragment_Info);
		Register (11310, GC_Convert_HeroFragment);
	}

	public void GC_HeroFragment_ShowList (MsgReader reader)
	{
		GC_HeroFragment_ShowList_Msg resp = new GC_HeroFragment_ShowList_Msg ();
		resp.Read (reader);
		// Read has to run first because the error check uses the feedback it decoded; a true
		// result drops the reply.
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		HeronewGCHandler.GC_HeroFragment_ShowList (resp);
	}

	public void GC_HeroDetailedList_Show (MsgReader reader)
	{
		GC_HeroDetailedList_Show_Msg resp = new GC_HeroDetailedList_Show_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		HeronewGCHandler.GC_HeroDetailedList_Show (resp);
	}

	public void GC_HeroDecomposeList (MsgReader reader)
	{
		GC_HeroDecomposeList_Msg resp = new GC_HeroDecomposeList_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		HeronewGCHandler.GC_HeroDecomposeList (resp);
	}

	public void GC_HeroSkill_Show (MsgReader reader)
	{
		GC_HeroSkill_Show_Msg resp = new GC_HeroSkill_Show_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		HeronewGCHandler.GC_HeroSkill_Show (resp);
	}

	public void GC_Update_HeroFragment_Info (MsgReader reader)
	{
		GC_Update_HeroFragment_Info_Msg resp = new GC_Update_HeroFragment_Info_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		HeronewGCHandler.GC_Update_HeroFragment_Info (resp);
	}

	public void GC_Convert_HeroFragment (MsgReader reader)
	{
		GC_Convert_HeroFragment_Msg resp = new GC_Convert_HeroFragment_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		HeronewGCHandler.GC_Convert_HeroFragment (resp);
	}
}

/// <summary>
/// Decodes the five worship, ballot and rank replies and forwards them to ImpressGCHandler. Each
/// handler reads a typed message and returns when MUtils.ShowGCMessageError returns true for its
/// feedback; otherwise it calls the same-named handler.
/// </summary>
public class ImpressGCMessage : GCMessage
{
	public ImpressGCMessage ()
	{
	}

	protected override void CollectObservers ()
	{
		// Each reply opcode is the matching ImpressCGMessage request opcode plus one; for example,
		// CG_Worship sends 11402 and GC_Worship listens on 11403.
		Register (11401, GC_Show_Worship);
		Register (11403, GC_Worship);
		Register (11405, GC_Show_Ballot);
		Register (11407, GC_Ballot);
		Register (11409, GC_Show_Ranks);
	}

	public void GC_Show_Worship (MsgReader reader)
	{
		GC_Show_Worship_Msg resp = new GC_Show_Worship_Msg ();
		resp.Read (reader);
		// A true result here means ImpressGCHandler is never called for this reply.
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}

		ImpressGCHandler.GC_Show_Worship (resp);
	}

	public void GC_Worship (MsgReader reader)
	{
		GC_Worship_Msg resp = new GC_Worship_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		ImpressGCHandler.GC_Worship (resp);
	}

	public void GC_Show_Ballot (MsgReader reader)
	{
		GC_Show_Ballot_Msg resp = new GC_Show_Ballot_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		ImpressGCHandler.GC_Show_Ballot (resp);
	}

	public void GC_Ballot (MsgReader reader)
	{
		GC_Ballot_Msg resp = new GC_Ballot_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		ImpressGCHandler.GC_Ballot (resp);
	}
	
	public void GC_Show_Ranks (MsgReader reader)
	{
		GC_Show_Ranks_Msg resp = new GC_Show_Ranks_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		ImpressGCHandler.GC_Show_Ranks (resp);
	}
}

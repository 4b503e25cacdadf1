/// <summary>
/// Routes the single hero fate reply, opcode 11100, to FateGCHandler after reading it, skipping it
/// when the feedback check returns true.
/// </summary>
public class FateGCMessage : GCMessage
{
	public FateGCMessage ()
	{
	}

	protected override void CollectObservers ()
	{
		Register (11100, GC_Update_HeroFate_Info);
	}

	public void GC_Update_HeroFate_Info (MsgReader reader)
	{
		GC_Update_HeroFate_Info_Msg resp = new GC_Update_HeroFate_Info_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		FateGCHandler.GC_Update_HeroFate_Info (resp);
	}
}

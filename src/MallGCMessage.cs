/// <summary>
/// Routes mall replies to MallGCHandler after reading each one, skipping it when the feedback check
/// returns true.
/// </summary>
public class MallGCMessage : GCMessage
{
	public MallGCMessage ()
	{
	}

	protected override void CollectObservers ()
	{
		// 11800 is not one above any opcode MallCGMessage sends; only 11802 follows its 11801.
		Register (11800, GC_Show_Mall_List);
		Register (11802, GC_Buy_Mall);
	}

	public void GC_Show_Mall_List (MsgReader reader)
	{
		GC_Show_Mall_List_Msg resp = new GC_Show_Mall_List_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		MallGCHandler.GC_Show_Mall_List (resp);
	}

	public void GC_Buy_Mall (MsgReader reader)
	{
		GC_Buy_Mall_Msg resp = new GC_Buy_Mall_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		MallGCHandler.GC_Buy_Mall (resp);
	}
}

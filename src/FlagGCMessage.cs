/// <summary>
/// Decodes flag and pet replies and passes them to FlagGCHandler. CollectObservers maps seven
/// opcodes to handlers. Each handler reads a typed message and returns early when
/// MUtils.ShowGCMessageError returns true for its feedback; otherwise it forwards the message.
/// </summary>
public class FlagGCMessage : GCMessage
{
	public FlagGCMessage ()
	{
	}

	protected override void CollectObservers ()
	{
		Register (11205, GC_Install_Flag);
		Register (11207, GC_Compose_Flag);
		Register (11214, GC_Compose_All_Flag);
		// The pet list reply is registered on 11208, while CG_Get_PetList in FlagCGMessage sends
		// 11215, so this opcode is not the request opcode plus one.
		Register (11208, GC_Get_PetList);
		Register (11212, GC_Update_PetList);
		// Opcodes 11210, 11211 and 11212 match no send method in FlagCGMessage.
		Register (11210, GC_Get_FlagList);
		Register (11211, GC_Update_FlagList);
	}

	public void GC_Install_Flag (MsgReader reader)
	{
		GC_Install_Flag_Msg resp = new GC_Install_Flag_Msg ();
		resp.Read (reader);
		// The check needs the feedback decoded by Read, so it stays after Read; a true result
		// skips FlagGCHandler.
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}

		FlagGCHandler.GC_Install_Flag(resp);
	}

	public void GC_Compose_Flag (MsgReader reader)
	{
		GC_Compose_Flag_Msg resp = new GC_Compose_Flag_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}

		FlagGCHandler.GC_Compose_Flag(resp);
	}

	public void GC_Compose_All_Flag (MsgReader reader)
	{
		GC_Compose_All_Flag_Msg resp = new GC_Compose_All_Flag_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
	
		FlagGCHandler.GC_Compose_All_Flag(resp);
	}

	public void GC_Get_PetList (MsgReader reader)
	{
		GC_Get_PetList_Msg resp = new GC_Get_PetList_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}

		FlagGCHandler.GC_Get_PetList (resp);
	}

	public void GC_Update_PetList (MsgReader reader)
	{
		GC_Update_PetList_Msg resp = new GC_Update_PetList_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}

		FlagGCHandler.GC_Update_PetList (resp);
	}

	public void GC_Get_FlagList (MsgReader reader)
	{
		GC_Get_FlagList_Msg resp = new GC_Get_FlagList_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		FlagGCHandler.GC_Get_FlagList (resp);
	}

	public void GC_Update_FlagList (MsgReader reader)
	{
		GC_Update_FlagList_Msg resp = new GC_Update_FlagList_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		FlagGCHandler.GC_Update_FlagList (resp);
	}
}

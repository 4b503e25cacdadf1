/// <summary>
/// Decodes mailbox replies from the server and hands them to EmailGCHandler. CollectObservers maps
/// each reply opcode to a method. Each method reads the packet into a typed message and stops when
/// MUtils.ShowGCMessageError returns true for its feedback; otherwise it forwards the message.
/// </summary>
public class EmailGCMessage : GCMessage
{
	public EmailGCMessage ()
	{
	}

	protected override void CollectObservers ()
	{
		Register (10901, GC_Get_Email_List);
		// The other four opcodes are each one above a request opcode sent by EmailCGMessage; 10902
		// is not, so no send method there pairs with it.
		Register (10902, GC_UpDate_Email_List);
		Register (10904, GC_Read_Email);
		Register (10906, GC_Receive_Annex);
		Register (10908, GC_Delete_Email);
	}

	public void GC_Get_Email_List (MsgReader reader)
	{
		GC_Get_Email_List_Msg resp = new GC_Get_Email_List_Msg ();
		resp.Read (reader);
		// The check uses the feedback that Read decoded, so it must stay after Read; a true result
		// drops the message without calling the handler.
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}

		EmailGCHandler.GC_Get_Email_List (resp);
	}

	public void GC_UpDate_Email_List (MsgReader reader)
	{
		GC_UpDate_Email_List_Msg resp = new GC_UpDate_Email_List_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		EmailGCHandler.GC_UpDate_Email_List (resp);
	}

	public void GC_Read_Email (MsgReader reader)
	{
		GC_Read_Email_Msg resp = new GC_Read_Email_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}

		EmailGCHandler.GC_Read_Email (resp);
	}

	public void GC_Receive_Annex (MsgReader reader)
	{
		GC_Receive_Annex_Msg resp = new GC_Receive_Annex_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}

		EmailGCHandler.GC_Receive_Annex (resp);
	}

	public void GC_Delete_Email (MsgReader reader)
	{
		GC_Delete_Email_Msg resp = new GC_Delete_Email_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}

		EmailGCHandler.GC_Delete_Email (resp);
	}
}

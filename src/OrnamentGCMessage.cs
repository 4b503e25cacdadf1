/*
 * Receives ornament replies. CollectObservers binds eleven ids from 12401 to 12419 to methods.
 * Each method decodes the payload with its message type's Read and checks feedback through
 * MUtils.ShowGCMessageError. Only when that call returns false does it pass the message to the
 * same-named OrnamentGCHandler method.
 */
#region 接收消息类

public class OrnamentGCMessage : GCMessage
{
	/// <summary>
	/// Two chip-list ids (12401, 12402) follow the list request 12400, and two ornament-list ids
	/// (12404, 12405) follow the list request 12403. Every other id is its even request id plus
	/// one, for example CG_Dress_Ornaments 12406 to GC_Dress_Ornaments 12407.
	/// </summary>
	protected override void CollectObservers()
	{
        Register(12401, new SocketCallbackFunc(GC_UpDate_OrnamentsChipInfo_List));
		Register(12402, new SocketCallbackFunc(GC_Get_OrnamentsChipInfo_List));
		Register(12404, new SocketCallbackFunc(GC_UpDate_OrnamentsInfo_List));
		Register(12405, new SocketCallbackFunc(GC_Get_OrnamentsInfo_List));
		Register(12407, new SocketCallbackFunc(GC_Dress_Ornaments));
		Register(12409, new SocketCallbackFunc(GC_Unsnatch_Ornaments));
		Register(12411, new SocketCallbackFunc(GC_Streng_Ornaments));
		Register(12413, new SocketCallbackFunc(GC_Refine_Ornaments));
		// 12415 answers CG_Streng_Compose (12414) but dispatches to GC_Compose_Ornaments, so the
		// names of the pair differ.
		Register(12415, new SocketCallbackFunc(GC_Compose_Ornaments));
		// 12417 is the reply to CG_Grab_RoleList (12416), and 12419 is the reply to
		// CG_Grab_OrnamentsChip (12418).
		Register(12417, new SocketCallbackFunc(GC_Grab_RoleInfoList));
		Register(12419, new SocketCallbackFunc(GC_Grab_Result));
	}

	/// <summary>
	/// Read has to come first, because the feedback tested next belongs to the decoded message. If
	/// ShowGCMessageError returns true, the decoded message is dropped and OrnamentGCHandler is not
	/// called. Every method in this class follows that shape.
	/// </summary>
	public void GC_UpDate_OrnamentsChipInfo_List(MsgReader reader)
	{
		GC_UpDate_OrnamentsChipInfo_List_Msg msg = new GC_UpDate_OrnamentsChipInfo_List_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			OrnamentGCHandler.GC_UpDate_OrnamentsChipInfo_List(msg);
		}
	}

	public void GC_Get_OrnamentsChipInfo_List(MsgReader reader)
	{
		GC_Get_OrnamentsChipInfo_List_Msg msg = new GC_Get_OrnamentsChipInfo_List_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			OrnamentGCHandler.GC_Get_OrnamentsChipInfo_List(msg);
		}
	}

	public void GC_UpDate_OrnamentsInfo_List(MsgReader reader)
	{
		GC_UpDate_OrnamentsInfo_List_Msg msg = new GC_UpDate_OrnamentsInfo_List_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			OrnamentGCHandler.GC_UpDate_OrnamentsInfo_List(msg);
		}
	}

	public void GC_Get_OrnamentsInfo_List(MsgReader reader)
	{
		GC_Get_OrnamentsInfo_List_Msg msg = new GC_Get_OrnamentsInfo_List_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			OrnamentGCHandler.GC_Get_OrnamentsInfo_List(msg);
		}
	}

	public void GC_Dress_Ornaments(MsgReader reader)
	{
		GC_Dress_Ornaments_Msg msg = new GC_Dress_Ornaments_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			OrnamentGCHandler.GC_Dress_Ornaments(msg);
		}
	}

	public void GC_Unsnatch_Ornaments(MsgReader reader)
	{
		GC_Unsnatch_Ornaments_Msg msg = new GC_Unsnatch_Ornaments_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			OrnamentGCHandler.GC_Unsnatch_Ornaments(msg);
		}
	}

	public void GC_Streng_Ornaments(MsgReader reader)
	{
		GC_Streng_Ornaments_Msg msg = new GC_Streng_Ornaments_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			OrnamentGCHandler.GC_Streng_Ornaments(msg);
		}
	}

	public void GC_Refine_Ornaments(MsgReader reader)
	{
		GC_Refine_Ornaments_Msg msg = new GC_Refine_Ornaments_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			OrnamentGCHandler.GC_Refine_Ornaments(msg);
		}
	}

	public void GC_Compose_Ornaments(MsgReader reader)
	{
		GC_Compose_Ornaments_Msg msg = new GC_Compose_Ornaments_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			OrnamentGCHandler.GC_Compose_Ornaments(msg);
		}
	}

	public void GC_Grab_RoleInfoList(MsgReader reader)
	{
		GC_Grab_RoleInfoList_Msg msg = new GC_Grab_RoleInfoList_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			OrnamentGCHandler.GC_Grab_RoleInfoList(msg);
		}
	}

	public void GC_Grab_Result(MsgReader reader)
	{
		GC_Grab_Result_Msg msg = new GC_Grab_Result_Msg();
		msg.Read(reader);
		if(!MUtils.ShowGCMessageError(msg.feedback))
		{
			OrnamentGCHandler.GC_Grab_Result(msg);
		}
	}

}
#endregion

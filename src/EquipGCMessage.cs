/// <summary>
/// Decodes equipment replies and forwards each to the matching EquipGCHandler method.
/// CollectObservers binds nine reply opcodes to handlers. Every handler creates its typed message,
/// reads it from the MsgReader, returns early when MUtils.ShowGCMessageError returns true for the
/// feedback, and otherwise passes the message on. The per-opcode field layout is handled by each
/// message's Read, so these methods only route.
/// </summary>
public class EquipGCMessage : GCMessage
{
	public EquipGCMessage ()
	{
	}

	protected override void CollectObservers ()
	{
		// Most reply opcodes are the EquipCGMessage request opcode plus one; for example,
		// CG_Dress_Equip sends 11000 and its reply is registered on 11001.
		Register (11001, GC_Dress_Equip);
		Register (11003, GC_Unsnatch_Equip);
		Register (11005, GC_QuickDress_Equip);
		Register (11007, GC_Streng_Equip);
		Register (11009, GC_QuickStreng_Equip);
		// 11010 is not one above any request opcode EquipCGMessage sends (11000, 11002, 11004,
		// 11006, 11008, 11011, 11013, 11015).
		Register (11010, GC_Equip_SuccinctInfo);
		Register (11012, GC_Succinct_Equip);
		Register (11014, GC_SuccinctConfirm_Equip);
		Register (11016, GC_SuccinctPromotion_Equip);
	}

	public void GC_Dress_Equip (MsgReader reader)
	{
		GC_Dress_Equip_Msg resp = new GC_Dress_Equip_Msg ();
		resp.Read (reader);
		// A true result from the error check ends the handler, so EquipGCHandler never sees that
		// reply.
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		
		EquipGCHandler.GC_Dress_Equip (resp);
	}

	public void GC_Unsnatch_Equip (MsgReader reader)
	{
		GC_Unsnatch_Equip_Msg resp = new GC_Unsnatch_Equip_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		EquipGCHandler.GC_Unsnatch_Equip (resp);
	}

	public void GC_QuickDress_Equip (MsgReader reader)
	{
		GC_QuickDress_Equip_Msg resp = new GC_QuickDress_Equip_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		EquipGCHandler.GC_QuickDress_Equip (resp);
	}

	public void GC_Streng_Equip (MsgReader reader)
	{
		GC_Streng_Equip_Msg resp = new GC_Streng_Equip_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		EquipGCHandler.GC_Streng_Equip (resp);
	}

	public void GC_QuickStreng_Equip (MsgReader reader)
	{
		GC_QuickStreng_Equip_Msg resp = new GC_QuickStreng_Equip_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		EquipGCHandler.GC_QuickStreng_Equip (resp);
	}

	public void GC_Equip_SuccinctInfo (MsgReader reader)
	{
		GC_Equip_SuccinctInfo_Msg resp = new GC_Equip_SuccinctInfo_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		EquipGCHandler.GC_Equip_SuccinctInfo (resp);
	}

	public void GC_Succinct_Equip (MsgReader reader)
	{
		GC_Succinct_Equip_Msg resp = new GC_Succinct_Equip_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		
		EquipGCHandler.GC_Succinct_Equip (resp);
	}

	public void GC_SuccinctConfirm_Equip (MsgReader reader)
	{
		GC_SuccinctConfirm_Equip_Msg resp = new GC_SuccinctConfirm_Equip_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		EquipGCHandler.GC_SuccinctConfirm_Equip (resp);
	}

	public void GC_SuccinctPromotion_Equip (MsgReader reader)
	{
		GC_SuccinctPromotion_Equip_Msg resp = new GC_SuccinctPromotion_Equip_Msg ();
		resp.Read (reader);
		if (MUtils.ShowGCMessageError (resp.feedback)) {
			return;
		}
		EquipGCHandler.GC_SuccinctPromotion_Equip (resp);
	}
}

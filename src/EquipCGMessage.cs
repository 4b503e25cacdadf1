/// <summary>
/// Equipment requests; the argument order passed to the writer is the wire order the server
/// expects.
/// </summary>
public class EquipCGMessage : CGMessage
{
	public EquipCGMessage ()
	{
	}

	/// <summary>
	/// Call when equip a item by hero
	/// </summary>
	public static void CG_Dress_Equip (long heroKey, long equipKey, bool needWait = true)
	{
		// Hero key goes before equip key; swapping the two arguments still compiles but sends the
		// wrong ids.
		msgWriter = ObtainWriter (11000);
		msgWriter.writeLong (heroKey);
		msgWriter.writeLong (equipKey);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	/// <summary>
	/// Call when unsnatch a equip by hero
	/// </summary>
	public static void CG_Unsnatch_Equip (long heroKey, long equipKey, bool needWait = true)
	{
		msgWriter = ObtainWriter (11002);
		msgWriter.writeLong (heroKey);
		msgWriter.writeLong (equipKey);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	/// <summary>
	/// Call when quick dress equip
	/// </summary>
	public static void CG_QuickDress_Equip (long heroKey, bool needWait = true)
	{
		// Only the hero is sent, so the choice of items is left to the server.
		msgWriter = ObtainWriter (11004);
		msgWriter.writeLong (heroKey);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	/// <summary>
	/// Call when strengthen equip
	/// </summary>
	public static void CG_Streng_Equip (long equipKey, bool needWait = true)
	{
		msgWriter = ObtainWriter (11006);
		msgWriter.writeLong (equipKey);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	/// <summary>
	/// Call when quick strengthen equip
	/// </summary>
	public static void CG_QuickStreng_Equip (long equipKey, bool needWait = true)
	{
		msgWriter = ObtainWriter (11008);
		msgWriter.writeLong (equipKey);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	/// <summary>
	/// Call when succinct equip
	/// </summary>
	/// <param name="type">Succinct type.</param>
	/// <param name="times">Times.</param>
	public static void CG_Succinct_Equip (long equipKey, int type, int times, bool needWait = true)
	{
		// Succinct ids skip 11010, which is a server-pushed reply with no request.
		msgWriter = ObtainWriter (11011);
		msgWriter.writeLong (equipKey);
		// Type and times are written as ints, in that order, after the equip key.
		msgWriter.writeInt (type);
		msgWriter.writeInt (times);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	/// <summary>
	/// Call when succinct confirm
	/// </summary>
	/// <param name="equipKey">Equip key.</param>
	public static void CG_SuccinctConfirm_Equip (long equipKey, bool needWait = true)
	{
		// Confirm is a separate packet from the succinct roll, sent with only the equip key.
		msgWriter = ObtainWriter (11013);
		msgWriter.writeLong (equipKey);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	/// <summary>
	/// Call when succinct promotion
	/// </summary>
	/// <param name="equipKey">Equip key.</param>
	public static void CG_SuccinctPromotion_Equip (long equipKey, bool needWait = true)
	{
		msgWriter = ObtainWriter (11015);
		msgWriter.writeLong (equipKey);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}

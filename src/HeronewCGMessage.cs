/*
 * Sends hero requests for fragment listing, compose, trait up, level up with items, and fragment
 * conversion. Each method obtains a writer for its opcode, writes its arguments in order, appends
 * a zero short and sends.
 */
using System.Collections.Generic;

public class HeronewCGMessage : CGMessage
{
	public HeronewCGMessage ()
	{
	}

	/// <summary>
	/// Call when get Hero fragment list.
	/// </summary>
	/// <param name="needWait">If set to <c>true</c> need wait.</param>
	public static void CG_HeroFragment_ShowList (bool needWait = true)
	{
		msgWriter = ObtainWriter (11300);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	public static void CG_Compose_HeroInfo (long key, bool needWait = true)
	{
		msgWriter = ObtainWriter (11305);
		msgWriter.writeLong (key);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	public static void CG_UpTrait_HeroInfo (long key, bool needWait = true)
	{
		msgWriter = ObtainWriter (11306);
		msgWriter.writeLong (key);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	public static void CG_LevelUp_HeroInfo (long key, List<LevelUpItemBean> levelUpItemsList, bool needWait = true)
	{
		msgWriter = ObtainWriter (11307);
		msgWriter.writeLong (key);
		int i;
		// The count is written before the items so the receiver knows how many follow. For
		// example, three items give key, 3, three item bodies, then the zero short. An empty list
		// writes 0 and no items, and a null list throws at Count.
		int len = levelUpItemsList.Count;
		msgWriter.writeInt (len);
		for (i = 0; i < len; i++) {
			levelUpItemsList [i].Write (msgWriter);
		}
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	public static void CG_Convert_HeroFragment (int times, int heroId, bool needWait = true)
	{
		msgWriter = ObtainWriter (11309);
		msgWriter.writeInt (times);
		msgWriter.writeInt (heroId);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}

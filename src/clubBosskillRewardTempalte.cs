/*
 * Holds a serializable reward record keyed by ID, type and bossLv, with five item slots and two
 * strings.
 */
using System;

[Serializable]
public class clubBosskillRewardTempalte
{
	public int ID;

	public int type;

	public int bossLv;

	/// <summary>
	/// Suffixes 1 to 5 each form an itemType, itemID and itemNum triple. Unused slots keep 0.
	/// </summary>
	public int itemType1;

	public int itemID1;

	public int itemNum1;

	public int itemType2;

	public int itemID2;

	public int itemNum2;

	public int itemType3;

	public int itemID3;

	public int itemNum3;

	public int itemType4;

	public int itemID4;

	public int itemNum4;

	public int itemType5;

	public int itemID5;

	public int itemNum5;

	public string depictID;

	public string depict;
}

/*
 * Holds a serializable reward record with two limit ints, five item slots, and two description
 * strings.
 */
using System;

[Serializable]
public class WorldBossRewardTemplateVO
{
	public int ID;

	/// <summary>
	/// The class does not check how topLimit and lowerLimit compare.
	/// </summary>
	public int topLimit;

	public int lowerLimit;

	/// <summary>
	/// Suffixes 1 to 5 each form an itemType, itemID and itemNum triple. Unused slots keep the int
	/// default 0.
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

	/// <summary>
	/// depictID and depict are both strings and default to null.
	/// </summary>
	public string depictID;

	public string depict;
}

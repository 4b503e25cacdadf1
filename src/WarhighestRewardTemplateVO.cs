/*
 * Holds a serializable reward record with two rank ints and three reward slots.
 */
using System;

[Serializable]
public class WarhighestRewardTemplateVO
{
	public int ID;

	/// <summary>
	/// The class keeps no order between rankUp and rankDown, so readers must not assume one is the
	/// larger.
	/// </summary>
	public int rankUp;

	public int rankDown;

	/// <summary>
	/// Suffixes 1 to 3 each form an itemRewardType, itemRewardID and itemRewardAmount triple.
	/// </summary>
	public int itemRewardType1;

	public int itemRewardID1;

	public int itemRewardAmount1;

	public int itemRewardType2;

	public int itemRewardID2;

	public int itemRewardAmount2;

	public int itemRewardType3;

	public int itemRewardID3;

	public int itemRewardAmount3;
}

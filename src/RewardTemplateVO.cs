/*
 * Holds a serializable record of six ints: an ID, a reward type and value, and one item type, ID
 * and count.
 */
using System;

[Serializable]
public class RewardTemplateVO
{
	public int ID;
	public int rewardType;
	public int rewardValues;
	public int itemType;
	public int itemID;
	public int itemNum;
}

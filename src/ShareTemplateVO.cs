/*
 * Holds a serializable record for one share task: int condition and value fields, three reward
 * slots, and four string fields.
 */
using System;

[Serializable]
public class ShareTemplateVO
{
	public int taskID;
	public int conditions;
	public int value;
	/// <summary>
	/// Suffixes 1 to 3 each form an itemRewardType, itemRewardID and itemRewardAmount triple.
	/// Unused slots keep the int default 0.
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
	public string shareDes;
	public string shareName;
	public string sharepic;
	public string sharelink;
}

/*
 * Holds a serializable record for one task. It has int level, type, condition and value fields,
 * two open gates, three reward slots, and string text IDs.
 */
using System;

[Serializable]
public class TaskTemplateVO
{
	public int taskID;

	public int level;

	public string depictID;

	public int type;

	public int conditions;

	public int value;

	public int value2;

	public int value3;

	/// <summary>
	/// open and openValue pair up, as do open2 and openValue2.
	/// </summary>
	public int open;

	public int openValue;

	public int open2;

	public int openValue2;

	/// <summary>
	/// Suffixes 1 to 3 each form a rewardType, rewardID and reward triple.
	/// </summary>
	public int rewardType1;

	public int rewardID1;

	public int reward1;

	public int rewardType2;

	public int rewardID2;

	public int reward2;

	public int rewardType3;

	public int rewardID3;

	public int reward3;

	public int gotoID;

	public string tipsID;

	public int guideID;
}

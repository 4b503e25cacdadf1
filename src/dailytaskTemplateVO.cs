/*
 * Holds a serializable daily task record. It has string description and travel fields, int counts
 * and level fields, and two rewardType, rewardID and rewardNum triples.
 */
using System;

[Serializable]
public class dailytaskTemplateVO
{
	public int id;

	public string descId;

	public int icon;

	public int times;

	public int points;

	public int rewardType1;

	public int rewardID1;

	public int rewardNum1;

	public int rewardType2;

	public int rewardID2;

	public int rewardNum2;

	/// <summary>
	/// travel is a string that sits alongside the int travelID. The class does not tie the two
	/// together.
	/// </summary>
	public string travel;

	public int travelID;

	public int openlv;

	public int changesence;

	public int showserial;

	public int playerExp;
}

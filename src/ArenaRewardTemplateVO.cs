/*
 * Serializable row that pairs a rankedCap/rankedBottom rank range with a rewardExplainID string
 * and three reward slots, each a type, ID and amount.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ArenaRewardTemplateVO
{
	public Int32 ID;
	public Int32 rankedCap;
	public Int32 rankedBottom;
	public String rewardExplainID;
	public Int32 itemRewardType1;
	public Int32 itemRewardID1;
	public Int32 itemRewardAmount1;
	public Int32 itemRewardType2;
	public Int32 itemRewardID2;
	public Int32 itemRewardAmount2;
	public Int32 itemRewardType3;
	public Int32 itemRewardID3;
	public Int32 itemRewardAmount3;
}

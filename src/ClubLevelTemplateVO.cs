/*
 * Serializable club level row: a name and an open level, then four reward groups (power rank
 * first, win, pass and first pass), each with three reward triples, plus a helpCost.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ClubLevelTemplateVO
{
	public Int32 levelID;
	public String levelName;
	public Int32 openLevel;
	/// <summary>
	/// Each triple runs ID, Type, Num, as in ClubBattle, so the first field of a triple is the ID,
	/// not the type.
	/// </summary>
	public Int32 awardPowerNo1ID1;
	public Int32 awardPowerNo1Type1;
	public Int32 awardPowerNo1Num1;
	public Int32 awardPowerNo1ID2;
	public Int32 awardPowerNo1Type2;
	public Int32 awardPowerNo1Num2;
	public Int32 awardPowerNo1ID3;
	public Int32 awardPowerNo1Type3;
	public Int32 awardPowerNo1Num3;
	public Int32 awardWinID1;
	public Int32 awardWinType1;
	public Int32 awardWinNum1;
	public Int32 awardWinID2;
	public Int32 awardWinType2;
	public Int32 awardWinNum2;
	public Int32 awardWinID3;
	public Int32 awardWinType3;
	public Int32 awardWinNum3;
	public Int32 awardPassID1;
	public Int32 awardPassType1;
	public Int32 awardPassNum1;
	public Int32 awardPassID2;
	public Int32 awardPassType2;
	public Int32 awardPassNum2;
	public Int32 awardPassID3;
	public Int32 awardPassType3;
	public Int32 awardPassNum3;
	/// <summary>
	/// helpCost sits between the pass and first-pass groups, so field order does not follow group
	/// order.
	/// </summary>
	public Int32 helpCost;
	public Int32 firstPassAwardID1;
	public Int32 firstPassAwardType1;
	public Int32 firstPassAwardNum1;
	public Int32 firstPassAwardID2;
	public Int32 firstPassAwardType2;
	public Int32 firstPassAwardNum2;
	public Int32 firstPassAwardID3;
	public Int32 firstPassAwardType3;
	public Int32 firstPassAwardNum3;
}

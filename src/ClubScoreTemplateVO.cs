/*
 * Serializable row: scoreID, scoreGrade and four reward slots, each a type, ID and number.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ClubScoreTemplateVO
{
	public Int32 scoreID;
	public Int32 scoreGrade;
	public Int32 rewardType1;
	public Int32 rewardID1;
	public Int32 rewardNum1;
	public Int32 rewardType2;
	public Int32 rewardID2;
	public Int32 rewardNum2;
	public Int32 rewardType3;
	public Int32 rewardID3;
	public Int32 rewardNum3;
	public Int32 rewardType4;
	public Int32 rewardID4;
	public Int32 rewardNum4;
}

/*
 * Serializable per-level club row: exp, member and apply caps, three job counts, four scoreIDs,
 * three clubFee values and a mailID.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ClubTemplateVO
{
	public Int32 clubLevel;
	public Int32 clubExp;
	public Int32 clubNum;
	public Int32 applyNum;
	public Int32 job2Num;
	public Int32 job3Num;
	public Int32 job4Num;
	public Int32 scoreID1;
	public Int32 scoreID2;
	public Int32 scoreID3;
	public Int32 scoreID4;
	public Int32 clubFee1;
	public Int32 clubFee2;
	public Int32 clubFee3;
	public Int32 mailID;
}

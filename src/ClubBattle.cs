/*
 * Serializable castle row: names, PVE and PVP level and boss settings, and three award groups.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ClubBattle
{
	public Int32 castleID;
	public String name;
	public String nameID;
	public Int32 PVELevelID;
	public Int32 PVELevelCount;
	public Int32 PVPBossID;
	public Int32 PVPLevelCount;
	public Int32 PVPBossRatio;
	/// <summary>
	/// Award fields run ID, Type, Num, unlike the type-first order used in most other rows.
	/// </summary>
	public Int32 awardPowerNo1ID;
	public Int32 awardPowerNo1Type;
	public Int32 awardPowerNo1Num;
	public Int32 awardWinID;
	public Int32 awardWinType;
	public Int32 awardWinNum;
	public Int32 awardPassID;
	public Int32 awardPassType;
	public Int32 awardPassNum;
}

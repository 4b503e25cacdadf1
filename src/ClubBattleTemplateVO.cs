/*
 * Serializable castle row per level: a name ID, PVE level, count and ratio, and PVP boss, count,
 * ratio and description.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class ClubBattleTemplateVO
{
	public Int32 castleID;
	public Int32 level;
	public String nameID;
	public Int32 PVELevelID;
	public Int32 PVELevelCount;
	public Int32 PVEFightRatio;
	public Int32 PVPBossID;
	public Int32 PVPLevelCount;
	public Int32 PVPBossRatio;
	public String PVPLevelDes;
}

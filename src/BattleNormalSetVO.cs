/*
 * Serializable wave row with links to other waveIDs and to the level. It carries hero and mana
 * limits, game mode and time, NPC settings, monster and spoils strings, exp and money rewards,
 * attack and HP ratios, boss and background IDs.
 */
using System;
using FengBao_StaticData;

[Serializable]
public class BattleNormalSetVO
{
	public Int32 waveID;
	public Int32 chapter;
	public Int32 levelID;
	public String levelInfoName;
	public Int32 nextWaveID;
	public Int32 isXtreme;
	public Int32 xtremeWave;
	public Int32 hardWaveID;
	public String waveDesc;
	public String mapID;
	public Int32 activeLevel;
	public Int32 heroCountLimit;
	public Int32 manaCap;
	public Int32 startMana;
	public Int32 powerCast;
	public Int32 rePlayTimes;
	public Int32 gameMode;
	public Int32 time;
	public Int32 defenseModeNPC;
	public Int32 npcLv;
	public String monster;
	public String spoils;
	public Int32 exp;
	public Int32 money;
	public Int32 endHP;
	public String speakIds;
	public Int32 atkRatio;
	public Int32 hpRatio;
	public Int32 newMonsterID;
	public Int32 skyLevelType;
	public Int32 bossID;
	public Int32 mapBackgroundID;
	public Int32 interactiveID;
}

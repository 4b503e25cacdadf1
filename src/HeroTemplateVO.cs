/*
 * Serializable hero data record with no behavior. It shares most field names with
 * EndlessHeroTemplate but not all of them: it has no keyFramepvp, deathSound or pvpTrigger fields,
 * it has pvpShowId1-3 where that class has pvpEffects1-3, and it adds attackSkillPVP1-3, yidong,
 * jineng and every field after storyID.
 */
using System;
[Serializable]
public class HeroTemplateVO
{
	public int heroID;
	
	public string nameType;
	public string typeID;
	public int piture;
	
	/// <summary>
	/// 英雄图标
	/// </summary>
	public int original;
	
	/// <summary>
	/// 英雄推荐缩略图标
	/// </summary>
	public int littleOriginal;
	
	
	public int model;
	public int high;
	public int colliderRadius;
	public int grade;
	public int heroType;
	public int moveSpeed;
	public int taunt;
	public int tauntPriority;
	public int keyFrame1;
	public int keyFrame2;
	public int keyFrame3;
	public int resurrection;
	/// <summary>
	/// skill1 to skill4 give four slots, one more than skillPVP1-3.
	/// </summary>
	public int skill1;
	public int skill2;
	public int skill3;
	public int skill4;
	public int attack;
	public int attackSpeed;
	public int range;
	public int mobile;
	public int warning;
	public int armor;
	public int magicResistance;
	public int hp;
	public int hit;
	public int dodge;
	public int crit;
	public int critDamage;
	public int tenacity;
	public int block;
	public int blockValue;
	public int storm;
	public int restoreMana;
	public int kill;
	public int attackEffects1;
	public int attackEffects2;
	public int attackEffects3;
	/// <summary>
	/// attackSkillPVP1-3 are separate fields from skillPVP1-3, and the record holds both sets of
	/// three ints.
	/// </summary>
	public int attackSkillPVP1;
	public int attackSkillPVP2;
	public int attackSkillPVP3;
	public int gongji;
	public int chusheng;
	public int siwang;
	public int yidong;
	public int jineng;
	public int reincarnation;
	public int skillPVP1;
	public int skillPVP2;
	public int skillPVP3;
	public int pvpShowId1;
	public int pvpShowId2;
	public int pvpShowId3;
	public int pvpAnger;
	
	/// <summary>
	/// storyID comes after the int PvP fields and before the fields with summaries, and it is the
	/// only string besides nameType and typeID.
	/// </summary>
	public string storyID;
	/// <summary>
	/// 英雄头框
	/// </summary>
	public int heroBorder;
	
	/// <summary>
	/// 是否为机器人
	/// </summary>
	public int isRobot;
	
	/// <summary>
	/// 英雄转生条件——星级
	/// </summary>
	public int reincarnationstar1;
	
	/// <summary>
	/// 英雄转生条件——英雄
	/// </summary>
	public int reincarnationhero;
	
	/// <summary>
	/// 英雄转生后的星级
	/// </summary>
	public int reincarnationstar2;
	
	/// <summary>
	/// 基础英雄ID
	/// </summary>
	public int baseheroID;
	
	/// <summary>
	/// 模型缩放
	/// </summary>
	public int scale;

	/// <summary>
	/// 英雄可以分解
	/// </summary>
	public int canresolve;

	/// <summary>
	/// 碎片ID, 对应 碎片模板中ID
	/// 对于最稀有的英雄 是没有碎片的 则此值为0
	/// </summary>
	public int fragmentID;
}

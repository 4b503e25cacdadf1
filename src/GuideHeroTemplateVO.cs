using System;
/// <summary>
/// Fixed hero snapshot, complete with stats and skills, used for guide play.
/// </summary>
[Serializable]
public class GuideHeroTemplateVO
{
	/// <summary>
	/// 英雄ＩＤ
	/// </summary>
	public int heroID;

	/// <summary>
	/// 等级
	/// </summary>
	public int lv;

	/// <summary>
	/// 经验
	/// </summary>
	public int exp;

	/// <summary>
	/// 战力
	/// </summary>
	public int fightPower;

	/// <summary>
	/// 特性等级	
	/// </summary>
	public int traitLv;

	/// <summary>
	/// 生命力
	/// </summary>
	public int hp;

	/// <summary>
	/// 攻击力
	/// </summary>
	public int attack;

	/// <summary>
	/// 攻击速度
	/// </summary>
	public int attackSpeed;

	/// <summary>
	/// 护甲值
	/// </summary>
	public int armor;

	/// <summary>
	/// 魔抗值
	/// </summary>
	public int magicResistance;

	/// <summary>
	/// 命中
	/// </summary>
	public int hit;

	/// <summary>
	/// 闪避
	/// </summary>
	public int dodge;

	/// <summary>
	/// 暴击
	/// </summary>
	public int crit;

	/// <summary>
	/// 暴击伤害
	/// </summary>
	public int critDamage;

	/// <summary>
	/// 暴击抗性
	/// </summary>
	public int tenacity;

	/// <summary>
	/// 格挡
	/// </summary>
	public int block;

	/// <summary>
	/// 伤害加深
	/// </summary>
	public int storm;

	/// <summary>
	/// 命运ＩＤ
	/// </summary>
	public int finishFateIds;

	/// <summary>
	/// 技能1
	/// </summary>
	public int skill1;

	/// <summary>
	/// 技能2
	/// </summary>
	public int skill2;

	/// <summary>
	/// 技能3
	/// </summary>
	public int skill3;

	/// <summary>
	/// 技能4
	/// </summary>
	public int skill4;
}

/*
 * Holds a serializable boss record for one boss level. It has a string name ID, display IDs,
 * attack and hp with ratio fields, three skills with two chances, combat stats, flags and PvP
 * damage values.
 */
using System;

[Serializable]
public class clubBossTemplate
{
	public int ID;

	public int bossLv;

	public int bossID;

	public string bossNameId;

	public int model;

	public int cardPicture;

	public int headPortrait;

	public int attack;

	public int attackRatio;

	/// <summary>
	/// hp is long, so values above int.MaxValue (2147483647) fit. Copying it into an int field,
	/// such as WorldBossTemplateVO.hp, needs a narrowing cast.
	/// </summary>
	public long hp;

	/// <summary>
	/// hpRatio and attackRatio are plain ints that sit beside the base values. The class does not
	/// combine them.
	/// </summary>
	public int hpRatio;

	/// <summary>
	/// skill1 to skill3 sit beside only chance1 and chance2, so readers must pair them by suffix.
	/// </summary>
	public int skill1;

	public int skill2;

	public int skill3;

	public int chance1;

	public int chance2;

	public int hit;

	public int dodge;

	public int crit;

	public int critDamage;

	public int tenacity;

	public int block;

	public int blockValue;

	public int storm;

	public int bosstype;

	public int playerskill;

	public int damagereductionrate;

	public int flag1;

	public int flag2;

	public int flag3;

	public int flag4;

	public int flag5;

	public int pet;

	public int pvpdamup;

	public int pvpdamdown;
}

/*
 * Holds a serializable boss record: display IDs, combat stats, three skills with two chances, five
 * flags and PvP damage values.
 */
using System;

[Serializable]
public class WorldBossTemplateVO
{
	public int ID;

	public int bossID;

	public string bossName;

	public int model;

	public int cardPicture;

	public int headPortrait;

	public int attack;

	/// <summary>
	/// hp is int here, while clubBossTemplate declares its hp as long. Moving a value from there to
	/// here needs a narrowing cast.
	/// </summary>
	public int hp;

	/// <summary>
	/// There are three skill fields but only chance1 and chance2. Readers must match them by suffix
	/// rather than assume a chance exists for each skill.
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

/*
 * Battle codes for tip behaviors, battle kinds and difficulty tiers, buff categories and buff
 * types, camps, damage shapes and range-circle kinds. Explicit values start at 0 or 1 depending on
 * the enum, while BattleXtreme and ECircleType use implicit numbering from 0.
 */
using UnityEngine;

public enum BattleTipBehaviorType
{
    None = 0,
    BlowOut,
    Breathe,
    Combo
}

public enum BattleType
{
    NORMAL_BATTLE = 0,
    DAILY_BATTLE = 1,
    CLUB_BATTLE = 2,
    WARHIGHEST_BATTLE = 3,
    Omni = 4,
}


public enum BattleXtreme
{
    NORMAL,
    NORMAL_BOSS,
    CLUB,
	ELITE,
	NIGHTMARE,
}

public enum BuffPropertyType
{
    Addition = 1,
    Debuffs = 2,
    DurtionTime = 3,
    DamageCure = 4,
    None = 5
}

public enum BuffType
{
    CurHP = 1,
    MaxHP = 2,
    Attack = 3,
    MoveSpeed = 4,
    AttackSpeed = 5,
    AttackRange = 6,
    Armor = 7,
    MagicDef = 8,
    Hit = 9,
    Dodge = 10,
    Crit = 11,
    CritDamage = 12,
    Toughness = 13,
    Parry = 14,
    Storm = 15,
    PhyAddition = 16,
    MagAddition = 17,
    ChangeModel = 18,
    ChangeMonsterType = 19,
    Dizziness = 20,
    Silence = 21,
    ChangeSkillCd = 22,
    Invincible = 23,
    SkillEffect = 24,
    CounterAttack = 25,
    Confusion = 26,
    Temptation = 27,
    DamAddition = 28,
    Banish = 29,
    Convert = 30,
    Defend = 31,
    MDefend = 32,
    CutDamage = 33

}

public enum CampType
{
    Hero = 1,
    Enemy = 2,
    SceneInteractive = 3,
    Red = 4,
    Camp1 = 5,
    Camp_Monster = 6,
    WEAK = 7
}

public enum DamageType
{
    PointDamage = 1,
    /// <summary>
    /// Implicit values follow PointDamage, so RangeDamage is 2 and LineRangeDamage is 3.
    /// </summary>
    RangeDamage,
    LineRangeDamage
}

public enum ECircleType
{
    HeroRange,
    SkillRange,
    SkillRangeForbid,
    HealRange,
    /// <summary>
    /// MAX takes 4, the count of circle kinds declared before it.
    /// </summary>
    MAX
}

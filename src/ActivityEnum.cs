/*
 * Numeric codes for activity kinds, condition kinds, reward claim states and activity template
 * layouts. ActivityType values are set explicitly and are not contiguous: 1 to 21, then 27, 31 and
 * 50.
 */
using UnityEngine;

public enum ActivityType
{
    SINGLE_CHARGE = 1,
    DAILY_CHARGE = 2,
    TOTAL_CHARGE = 3,
    CONSUME_GOAL = 4,
    LEVEL_GOAL = 5,
    EQUIP_STRENG_GOAL = 6,
    HERO_TRAIT_GOAL = 7,
    WAVE_GOAL = 8,
    CILMB_GOAL = 9,
    FIGTH_POWER_GOAL = 10,
    LIMIT_TIME_EXCHANGE = 11,
    HALF_PRICE_EXCHANGE = 12,
    EQUIP_SUCCINCT = 13,
    ORNAMENTS_REFINE = 14,
    ARENA_RANK = 15,
	COMBINE_ORNAMENTS = 16, //饰品合成
	SPECIAL_SHOP_REFRESH = 17, //特殊商店次数
	RECRUIT_GOAL = 18, //招募 
	LOTTERY_GOAL = 19, //转盘
	LIMIT_RECRUIT = 20 , //限时招募
	WAR_REWARD_DOUBLE = 21 , //战魂币翻倍
	/// <summary>
	/// Declared before 27 and 31 but numbered 50; every value here is explicit, so list order does
	/// not affect numbering.
	/// </summary>
	GOD_GAMBLING  = 50 , //告密投注
	ROULETTE_ACTIVITY = 27 , //彩色转盘
    EXCHANGE_ACTIVITY = 31 , //商店活动
}

public enum ActivityConditionType
{
    Charge = 1,
    Consume = 2,
    Level = 3,
    EquipStreng = 4,
    HeroUpStar = 5,
    Wave = 6,
    Climb = 7,
    FightPower = 8,
}

public enum ActivityRewardState
{
    unFinish = 0,
    Finish = 1,
    Gained = 2,
}

public enum ActivtyTemplateType
{
    Common = 0,
    Daily = 1,
    Exchange = 2,
    Jump = 3,
}

using UnityEngine;

/// <summary>
/// Value 5 is unused and ClubRanking is 99, so values are not contiguous.
/// </summary>
public enum ERankingType
{
	None = 0,		//无效
    PvpRanking = 1, //竞技场排名
    LevelRanking = 2, //等级(战力)排名
    PowerRanking = 3, //等级(战力)排名
    FubenRanking = 4, //副本排名
    TowerRanking = 6, //千重楼排名
    WorldBossRanking = 7, //世界BOSS排名
    HeroRanking = 8, //武将战力排名
    EquipmentRanking = 9, //装备战力排名
    OrnamentRanking = 10, //饰品战力排名
    TowerStarRanking = 11, //千重楼星数排名
    CompetitionRanking = 12, //擂台赛排名
    ClubRanking = 99, //军团榜
}

/// <summary>
/// 英雄自动上阵条件 (GMTemplateVO.heroAutoEnterBattleType; the types LevelManagerBattle sends, as in
/// EmAutoSendHeroToBattleType): TIME is the one whose argument must match.
/// </summary>
public enum EmHeroEnterCondition
{
    TIME = 2, //时间
    CLIENT_ENEMY_ARRIVED = 3, //敌人到达
}

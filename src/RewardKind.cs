/// <summary>
/// 奖励类型
/// </summary>
public enum RewardKind
{
    ORNAMENTS_DEBRIS = 14, //饰品碎片
}

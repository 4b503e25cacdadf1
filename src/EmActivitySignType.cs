/// <summary>
/// 活动奖励状态
/// </summary>
public enum EmActivitySignType
{
    CF_MWRITE = 1,
}

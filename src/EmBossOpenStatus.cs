/// <summary>
/// 世界BOSS状态
/// </summary>
public enum EmBossOpenStatus
{
    PreStart = 0, //未开始
    Start = 1, //进行中
}

/// <summary>
/// 奖励内容
/// </summary>
public enum VoUpdateEnum
{
    EmptyContext = 0, //无
}

/// <summary>
/// 非强制引导脚本参数: the hero whose reincarnation line the break guide marks
/// </summary>
public static class EmNoneForcementGuideScript
{
    public const int heroReincarnationScript = 252102;
}

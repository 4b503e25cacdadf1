/// <summary>
/// 非强制引导的功能ID (guide group id - 8000)
/// </summary>
public static class EmGuideFunctionID
{
    public const int HeroFragmentAndSell = 41; //英雄碎片引导
    public const int HeroBreakGuide = 43; //英雄突破引导
}

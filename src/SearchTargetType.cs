/// <summary>
/// 索敌类型
/// </summary>
public static class SearchTargetType
{
    public const int None = 0; //不索敌
}

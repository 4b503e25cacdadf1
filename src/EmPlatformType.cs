/// <summary>
/// 平台(Main.platformType)
/// </summary>
public enum EmPlatformType
{
    PT_SINA = 101,
    PT_YOUKU = 102,
    PT_DDIANDANKAN = 103,
}

/// <summary>
/// 平台(Main.platformType)
/// </summary>
public enum PlatformType
{
    DUOWAN = 301,
    TAOYOUTEC = 302,
    AOZHOUPINGTAI = 303,
}

/// <summary>
/// Constants compared with the int Main.platformType.
/// </summary>
public class MyConst
{
    /// <summary>
    /// 9 shows the QQ and WeChat logins, 24 is the ZhangQu SDK and 31 QuickSDK (the numbers the code
    /// tests); the three YOUKU channels are the trio 26, 28 and 30 that VipPanel sets apart.
    /// </summary>
    public static class PlatformType
    {
        public const int TENCENT = 9;
        public const int ZHANGQU = Config.EmPlatformType.ZHANGQU;
        public const int YOUKU = 26;
        public const int YOUKU_YYB = 28;
        public const int YOUKU_360 = 30;
        public const int QUICKSDK = Config.EmPlatformType.TWQUICKSDK;
    }
}

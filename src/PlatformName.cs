/// <summary>
/// The channel name of the build (Main.platformType) that the login and tracking requests carry.
/// </summary>
public class PlatformName
{
    /// <summary>
    /// Maps Main.platformType to the channel string. EFUN and EFUN_THAILAND share a controller in
    /// PlatformManager but get distinct names here.
    /// </summary>
    public static string GetPlatformName()
    {
        switch (Main.platformType)
        {
            case Config.EmPlatformType.UC_PLATFORM: return "UC";
            case Config.EmPlatformType.QIHOO: return "Qihoo";
            case Config.EmPlatformType.AppStoreGameIOS: return "AppStore";
            case Config.EmPlatformType.EFUN: return "EFUN";
            case Config.EmPlatformType.EFUN_THAILAND: return "EFUN Thailand";
            case Config.EmPlatformType.TEN_CENT_MY: return "Tencent";
            case Config.EmPlatformType.ZHANGQU: return "ZhangQu";
            case Config.EmPlatformType.JuHeSdk: return "JuHe";
            case Config.EmPlatformType.TWQUICKSDK: return "QuickSDK";
            // Any type without its own case gets "Official", so a new platform needs a case here
            // to report its own name.
            default: return "Official";
        }
    }
}

/// <summary>
/// Gives the controller of the platform SDK the build was made for (Main.platformType). The plain
/// build, type 0, and the types whose payments and login need no controller have none.
/// </summary>
public class PlatformManager
{
    private static PlatformManager instance;

    private BasePlatform currentPlatformController;
    private int currentPlatformType;

    public static PlatformManager GetInstance()
    {
        if (instance == null)
        {
            instance = new PlatformManager();
        }
        return instance;
    }

    /// <summary>
    /// Made once per platform type; Main sets the type when it starts.
    /// </summary>
    public BasePlatform GetCurrentPlatformController()
    {
        if (currentPlatformType != Main.platformType)
        {
            currentPlatformType = Main.platformType;
            currentPlatformController = CreatePlatformController(currentPlatformType);
        }
        return currentPlatformController;
    }

    private static BasePlatform CreatePlatformController(int platformType)
    {
        switch (platformType)
        {
            case Config.EmPlatformType.UC_PLATFORM: return new UCAndroidSDK();
            case Config.EmPlatformType.EFUN: return new EFunFunAndroidSDK();
            case Config.EmPlatformType.EFUN_THAILAND: return new EFunFunAndroidSDK();
            case MyConst.PlatformType.TENCENT: return new TencentAndroidSDK();
            case Config.EmPlatformType.ZHANGQU: return new ZhangQuAndroidSDK();
            case Config.EmPlatformType.JuHeSdk: return new JuheAndroidSDK();
            default: return null;
        }
    }
}

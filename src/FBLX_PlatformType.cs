/// <summary>
/// 平台(Main.platformType)
/// </summary>
public enum FBLX_PlatformType
{
    /// <summary>
    /// Values run consecutively from 201 to 206 in declaration order.
    /// </summary>
    CHINAMOBILE = 201,
    EFUN = 202,
    SZVIGOUR = 203,
    EOOR = 204,
    MEIZU4399 = 205,
    QUICK = 206,
}

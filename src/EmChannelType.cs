/*
 * Declares channel ids, numbered from 401, in their own namespace.
 */
namespace FengBao_StaticData
{
    /// <summary>
    /// 渠道(Main.platformType)
    /// </summary>
    public enum EmChannelType
    {
        ChildWar = 401,
        YedTj = 402,
        YedTest = 403,
    }
}

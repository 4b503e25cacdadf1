/*
 * Keeps the last world boss list from the server together with the realtimeSinceStartup moment it
 * arrived.
 */
using UnityEngine;

/**
 * 世界BOSS信息数据中心.
 * */
public class WorldBossDataCenter
{
    //缓存服务器传来的世界BOSS信息

    public static GC_Get_BossList_Msg worldBossInfo;
    //缓存本地紧急更新BOSS CD 的时间戳
    public static float lastUpdateBossCDTime = 0;

    public static void ReceiveBossFightInfoFromServer(GC_Get_BossList_Msg info)
    {
        worldBossInfo = info;
        // The arrival time lets elapsed time be measured from here. RemoveAllData resets it to 0
        // along with the cached list.
        lastUpdateBossCDTime = Time.realtimeSinceStartup;
        DynamicDataCenter.ReceiveData(EmDataType.WORLDBOSS_INFO);
    }
    //删除所有数据
    public static void RemoveAllData()
    {
        worldBossInfo = null;
        lastUpdateBossCDTime = 0;
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WORLDBOSS_INFO);
    }


}

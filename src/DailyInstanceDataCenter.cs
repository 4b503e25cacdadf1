using System.Collections.Generic;

/// <summary>
/// 战神副本(每日副本)数据中心: the instance being played, the attempts left and bought today, the
/// per-wave PvP marks and the heroes the server placed for the battle. Filled by WarDailyGCHandler.
/// </summary>
public class DailyInstanceDataCenter
{
    /// <summary>
    /// 当前挑战的副本
    /// </summary>
    public static DailyInstanceTemplateVO curInstance;

    /// <summary>
    /// 剩余挑战次数
    /// </summary>
    public static int ChanllegeTimes;

    /// <summary>
    /// 今日已购买次数
    /// </summary>
    public static int BuyTime;

    /// <summary>
    /// 上阵英雄显示, null until the server sends it
    /// </summary>
    public static GC_WarDaily_Show_Hero_Msg warDailyShowHeroMsg = null;

    /// <summary>
    /// Keyed by waveId.
    /// </summary>
    private static Dictionary<int, WarDailyPvp> warDailyWaveInfoDict = new Dictionary<int, WarDailyPvp>();

    public static void SetInstance(DailyInstanceTemplateVO instance)
    {
        curInstance = instance;
    }

    /// <summary>
    /// Null when the server sent nothing for that wave.
    /// </summary>
    public static WarDailyPvp GetWarDailyWaveInfo(int waveId)
    {
        WarDailyPvp info = null;
        warDailyWaveInfoDict.TryGetValue(waveId, out info);
        return info;
    }

    /// <summary>
    /// 获取挑战战神副本次数信息
    /// </summary>
    public static void ReceiveChallegeTimes(GC_WarDaily_ChallengeTimes_Msg msg)
    {
        ChanllegeTimes = msg.challengeTimes;
        BuyTime = msg.buyTimes;
        DynamicDataCenter.ReceiveData(EmDataType.DAILY_INSTANCE_CHALLEGE_TIME, msg);
    }

    /// <summary>
    /// The full list replaces what was stored.
    /// </summary>
    public static void ReceiveWarDailyWaveInfoList(GC_WarDaily_ChallengeTimes_Msg msg)
    {
        warDailyWaveInfoDict.Clear();
        if (msg.WaveInfoList == null)
            return;
        foreach (WarDailyPvp info in msg.WaveInfoList)
        {
            warDailyWaveInfoDict[info.waveId] = info;
        }
    }

    /// <summary>
    /// One wave's entry is added or replaced.
    /// </summary>
    public static void UpdateWarDailyWaveInfoList(GC_Update_WarDailyPvp_Msg msg)
    {
        if (msg.WaveInfoList == null)
            return;
        warDailyWaveInfoDict[msg.WaveInfoList.waveId] = msg.WaveInfoList;
    }

    /// <summary>
    /// 挑战战神副本: the listeners start the battle on success.
    /// </summary>
    public static void RecevieChallege(GC_WarDaily_Challenge_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.DAILY_INSTANCE_CHALLEGE, msg);
    }

    /// <summary>
    /// 挑战战神副本上阵英雄
    /// </summary>
    public static void ReceiveHeroIn(GC_WarDaily_Hero_In_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.DAILY_INSTANCE_HERO_IN, msg);
    }

    /// <summary>
    /// 挑战战神副本上阵英雄显示
    /// </summary>
    public static void ReceiveShowHero(GC_WarDaily_Show_Hero_Msg msg)
    {
        warDailyShowHeroMsg = msg;
        DynamicDataCenter.ReceiveData(EmDataType.DAILY_INSTANCE_SHOW_HERO, msg);
    }
}

/*
 * Serializes war-module requests into the shared static msgWriter and sends them. Every method
 * obtains a writer for its message ID, writes its arguments in a fixed order, closes with
 * writeShort(0) and calls SendPackage with the caller's needWait. Lists go out as an int count
 * followed by each element's own Write. The sequence of writes is therefore the layout the
 * receiver must decode, and reordering arguments or lists changes the message.
 */
using System.Collections.Generic;

/// <summary>
/// All members are static and write through msgWriter, which each method reassigns at its start.
/// </summary>
public class WarCGMessage : CGMessage
{
    //挑战副本
    public static void CG_War_Start(int isFast, int waveId, int num, bool needWait = true)
    {
        // isFast, waveId and num are written as three ints in that order. CG_War_Sweeps writes the
        // same three under 13601, so the two differ only in message ID.
        msgWriter = ObtainWriter(13600);

        msgWriter.writeInt(isFast);
        msgWriter.writeInt(waveId);
        msgWriter.writeInt(num);

        // Every sender in this class ends its body with this zero short right before SendPackage;
        // keep it last when adding fields.
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //扫荡副本
    public static void CG_War_Sweeps(int isFast, int waveId, int num, bool needWait = true)
    {
        msgWriter = ObtainWriter(13601);

        msgWriter.writeInt(isFast);
        msgWriter.writeInt(waveId);
        msgWriter.writeInt(num);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    #region 经典副本
    //领取章节奖励
    public static void CG_EliteWar_getReward(int chapterId, int rewardId, bool needWait = true)
    {
        // Same two-int layout as CG_HardWave_getReward, which uses 13620 instead of 13616.
        msgWriter = ObtainWriter(13616);

        msgWriter.writeInt(chapterId);
        msgWriter.writeInt(rewardId);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    #endregion

    #region 困难副本
    //领取章节奖励
    public static void CG_HardWave_getReward(int chapterId, int rewardId, bool needWait = true)
    {
        msgWriter = ObtainWriter(13620);

        msgWriter.writeInt(chapterId);
        msgWriter.writeInt(rewardId);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    #endregion

    //副本通关
    public static void CG_War_End(int secrId, int waveId, List<HerosInfo> HerosInfo, List<KillInfo> KillInfo, bool needWait = true)
    {
        msgWriter = ObtainWriter(13605);

        msgWriter.writeInt(secrId);
        msgWriter.writeInt(waveId);

        // listCount is reused for both lists, and each list writes its own count right before its
        // elements. For two heroes and no kills the body is secrId, waveId, 2, hero 0, hero 1, 0,
        // then the closing short. A null list throws at Count before anything is sent.
        int listCount = 0;

        listCount = HerosInfo.Count;
        msgWriter.writeInt(listCount);
        for (int i = 0; i < listCount; i++)
        {
            HerosInfo[i].Write(msgWriter);
        }

        listCount = KillInfo.Count;
        msgWriter.writeInt(listCount);
        for (int i = 0; i < listCount; i++)
        {
            KillInfo[i].Write(msgWriter);
        }

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //获取副本信息
    public static void CG_War_Info(int LevelId, bool needWait = true)
    {
        msgWriter = ObtainWriter(13607);

        msgWriter.writeInt(LevelId);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }



    //战场内英雄突进
    public static void CG_War_Hero_In(int LevelId, List<HeroXYInfo> HeroXYInfoList, bool needWait = true)
    {
        msgWriter = ObtainWriter(13609);

        // The level ID precedes the count. An empty list writes a count of 0 and no entries.
        msgWriter.writeInt(LevelId);

        int listCount = 0;
        listCount = HeroXYInfoList.Count;
        msgWriter.writeInt(listCount);
        for (int i = 0; i < listCount; i++)
        {
            HeroXYInfoList[i].Write(msgWriter);
        }

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //领取副本奖励
    public static void CG_War_getReward(int LevelId, int rewardId, bool needWait = true)
    {
        msgWriter = ObtainWriter(13611);

        msgWriter.writeInt(LevelId);
        msgWriter.writeInt(rewardId);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //重置副本信息
    public static void CG_Reset_WaveInfo(int waveId, bool needWait = true)
    {
        msgWriter = ObtainWriter(13613);

        msgWriter.writeInt(waveId);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //购买精英副本挑战次数
    public static void CG_Buy_EliteWaveTimes(bool needWait = true)
    {
        // With no arguments, the body is just the closing zero short. CG_Buy_HardWaveTimes is
        // identical apart from ID 13622.
        msgWriter = ObtainWriter(13615);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }



    //购买困难副本挑战次数
    public static void CG_Buy_HardWaveTimes(bool needWait = true)
    {
        msgWriter = ObtainWriter(13622);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //最新副本战报
    public static void CG_War_Report(long ep, string ss, WarReportInfo warReportInfo, WarReportUser warReportUser, List<WarReportHero> warReportHeroList, List<WarReportMonster> warReportHeroCallList, List<WarReportMonster> warReportMonsterList, List<WarReportSkill> warReportSkillList, bool needWait = true)
    {
        msgWriter = ObtainWriter(13800);

        // The fixed part goes first: ep as a long, ss as a UTF string, then the report info and
        // user objects, which serialize themselves.
        msgWriter.writeLong(ep);
        msgWriter.writeUTF(ss);
        warReportInfo.Write(msgWriter);
        warReportUser.Write(msgWriter);

        int listCount = 0;
        listCount = warReportHeroList.Count;
        msgWriter.writeInt(listCount);
        for (int i = 0; i < listCount; i++)
        {
            warReportHeroList[i].Write(msgWriter);
        }

        // The call list has the same element type as warReportMonsterList, so only position tells
        // them apart: heroes, call list, monsters, skills. Swapping those two arguments compiles
        // but sends each list in the other's slot.
        listCount = warReportHeroCallList.Count;
        msgWriter.writeInt(listCount);
        for (int i = 0; i < listCount; i++)
        {
            warReportHeroCallList[i].Write(msgWriter);
        }

        listCount = warReportMonsterList.Count;
        msgWriter.writeInt(listCount);
        for (int i = 0; i < listCount; i++)
        {
            warReportMonsterList[i].Write(msgWriter);
        }

        listCount = warReportSkillList.Count;
        msgWriter.writeInt(listCount);
        for (int i = 0; i < listCount; i++)
        {
            warReportSkillList[i].Write(msgWriter);
        }

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    #region 副本模块战报
    //发送副本战报，监测作弊
    public static void CG_Pvp_CheckInfo(int waveId, bool needWait = true)
    {
        msgWriter = ObtainWriter(13625);

        msgWriter.writeInt(waveId);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    #endregion

}

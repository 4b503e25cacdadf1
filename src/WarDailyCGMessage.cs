/*
 * Sends daily-war requests through the shared static msgWriter. Each method obtains a writer for
 * its message ID, writes its fields in order, closes with writeShort(0) and calls SendPackage with
 * needWait. The one list is written as an int count followed by each element's Write.
 */
using System.Collections.Generic;

public class WarDailyCGMessage : CGMessage
{
    //挑战次数
    public static void CG_WarDaily_ChallengeTimes(bool needWait = true)
    {
        msgWriter = ObtainWriter(13700);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //挑战副本
    public static void CG_WarDaily_Challenge(int warDailyId, bool needWait = true)
    {
        msgWriter = ObtainWriter(13702);

        msgWriter.writeInt(warDailyId);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //副本结算
    public static void CG_WarDaily_End(WarDailyEnd warDailyEnd, bool needWait = true)
    {
        msgWriter = ObtainWriter(13704);

        // The whole body comes from WarDailyEnd.Write, so this message's layout is defined there.
        // A null warDailyEnd throws before anything is sent.
        warDailyEnd.Write(msgWriter);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //副本挑战购买
    public static void CG_WarDaily_Buy(int challengeTimes, bool needWait = true)
    {
        msgWriter = ObtainWriter(13705);

        msgWriter.writeInt(challengeTimes);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //按下英雄突进技能
    public static void CG_WarDaily_Hero_In(int warDailyType, List<HeroXYInfo> HeroXYInfoList, bool needWait = true)
    {
        msgWriter = ObtainWriter(13706);

        msgWriter.writeInt(warDailyType);

        int listCount = 0;
        listCount = HeroXYInfoList.Count;
        // The count comes first, then each HeroXYInfo. This matches the war and tower dash
        // senders, which differ only in the leading int and the message ID.
        msgWriter.writeInt(listCount);
        for (int i = 0; i < listCount; i++)
        {
            HeroXYInfoList[i].Write(msgWriter);
        }

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //显示战场上的英雄
    public static void CG_WarDaily_Show_Hero(int warDailyType, bool needWait = true)
    {
        msgWriter = ObtainWriter(13708);

        msgWriter.writeInt(warDailyType);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}

/*
 * Sends tower requests through the shared static msgWriter. Each method takes a writer for its ID,
 * writes its fields in order, appends writeShort(0) and sends with needWait. Its IDs, 13628 to
 * 13638, share the 136xx range with WarCGMessage, so a new ID has to be checked against that class
 * too.
 */
using System.Collections.Generic;

public class WarhighestCGMessage : CGMessage
{
    //进入高塔界面
    public static void CG_WarHighest_Enter(bool needWait = true)
    {
        msgWriter = ObtainWriter(13628);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //请求更新高塔层怪物信息
    public static void CG_WarHighest_Wave(int levelId, bool needWait = true)
    {
        msgWriter = ObtainWriter(13631);

        msgWriter.writeInt(levelId);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //按下英雄突进技能
    public static void CG_WarHighest_Hero_In(int levelId, List<HeroXYInfo> heroXYInfoList, bool needWait = true)
    {
        msgWriter = ObtainWriter(13638);

        msgWriter.writeInt(levelId);

        int listCount = 0;
        listCount = heroXYInfoList.Count;
        msgWriter.writeInt(listCount);
        for (int i = 0; i < listCount; i++)
        {
            heroXYInfoList[i].Write(msgWriter);
        }

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //挑战高塔
    public static void CG_WarHighest_Start(int levelId, int waveId, bool needWait = true)
    {
        msgWriter = ObtainWriter(13634);

        // levelId is written before waveId. The body carries no field tags, so the receiver reads
        // them by position, and swapping the arguments sends a different request.
        msgWriter.writeInt(levelId);
        msgWriter.writeInt(waveId);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //请求高塔排行
    public static void CG_WarHighest_Rank(bool needWait = true)
    {
        msgWriter = ObtainWriter(13636);

        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}

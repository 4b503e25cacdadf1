/*
 * Builds club-battle requests and sends them to the server. Each method takes a writer for its
 * code into the shared static msgWriter and writes its arguments as ints or longs in parameter
 * order. It then appends a short 0 and hands the buffer to SendPackage(needWait). Every request
 * writes clubId first. The two hero-placement requests add a counted list of HeroXYInfo entries
 * after clubId and castleId. Because msgWriter is a single field that each call overwrites, a
 * request must be fully written before the next builder starts.
 */
using System.Collections.Generic;

public class ClubBattleCGMessage : CGMessage 
{
    ///<summary>
    ///进入公会争霸(-1无公会-2 20分钟未开放  -3  等待公会战还没开始  -4公会战已经开始) (0成功)
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Club_Enter_Battle(int clubId, bool needWait = true)
    {
        // The codes in this class are not contiguous: 21000, 21003, 21005 and so on, with 21030
        // used by the reinforcement list. The code passed to ObtainWriter, not the method order,
        // decides which body layout the receiver expects.
        msgWriter = ObtainWriter(21000);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///公会战
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Club_BuyChallenge_Info(int clubId, int castleId, bool needWait = true)
    {
        msgWriter = ObtainWriter(21003);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(castleId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///副本信息
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Club_Level_Info(int clubId, int selectLevel, bool needWait = true)
    {
        msgWriter = ObtainWriter(21005);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(selectLevel);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///请求进行鼓舞
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Club_Battle_Inspire(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(21007);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///请求鼓舞列表
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Club_Battle_Show_Inspire(int clubId, int castleId, bool needWait = true)
    {
        msgWriter = ObtainWriter(21009);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(castleId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///增援
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Club_Help_Hero(int clubId, int heroId, int castleId, bool needWait = true)
    {
        msgWriter = ObtainWriter(21012);
        msgWriter.writeInt(clubId);
        // Here heroId is written between clubId and castleId, whereas the other castle requests
        // put castleId right after clubId. Swapping the two writes would make the receiver read
        // the hero as the castle.
        msgWriter.writeInt(heroId);
        msgWriter.writeInt(castleId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///增援列表
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Club_Get_Help_Hero(int clubId, long rolekey, bool needWait = true)
    {
        msgWriter = ObtainWriter(21030);
        msgWriter.writeInt(clubId);
        msgWriter.writeLong(rolekey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///增援踢人
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Club_Help_Hero_Up(int clubId, long rolekey, int castleId, bool needWait = true)
    {
        msgWriter = ObtainWriter(21015);
        msgWriter.writeInt(clubId);
        // CG_Club_Help_Hero_Up and CG_Club_Help_Hero_Down use this same layout of clubId, rolekey
        // and castleId. Only the codes 21015 and 21016 tell them apart.
        msgWriter.writeLong(rolekey);
        msgWriter.writeInt(castleId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///增援压人
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Club_Help_Hero_Down(int clubId, long rolekey, int castleId, bool needWait = true)
    {
        msgWriter = ObtainWriter(21016);
        msgWriter.writeInt(clubId);
        msgWriter.writeLong(rolekey);
        msgWriter.writeInt(castleId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///请求我的增援
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Club_Battle_Show_Help_Hero(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(21017);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///请求攻争霸的状态
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Club_Battle_Status(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(21020);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///请求公会美霸的排行 （前100）
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Club_Battle_Rank(int clubId, bool needWait = true)
    {
        // The top-100 limit in the summary is not applied here; the request carries only clubId.
        msgWriter = ObtainWriter(21022);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///请求进入PVE
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Club_Battle_Pve_HeroIn(int clubId, int castleId, List<HeroXYInfo> HeroXYInfoList, bool needWait = true)
    {
        msgWriter = ObtainWriter(21024);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(castleId);
        int i,cnt;
        // The count is written first, then each HeroXYInfo writes itself. An empty list sends 0
        // with no entries. A null list throws at Count before SendPackage, after clubId and
        // castleId have already gone into the writer.
        cnt = HeroXYInfoList.Count;
        msgWriter.writeInt(cnt);
        for (i = 0; i < cnt; i++)
        	HeroXYInfoList[i].Write(msgWriter);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///请求开始战斗(PVP进入战斗)
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Club_Battle_Pvp_HeroIn(int clubId, int castleId, List<HeroXYInfo> HeroXYInfoList, bool needWait = true)
    {
        // The body is the same as the PVE request; only the code 21025 instead of 21024 selects
        // PVP.
        msgWriter = ObtainWriter(21025);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(castleId);
        int i,cnt;
        cnt = HeroXYInfoList.Count;
        msgWriter.writeInt(cnt);
        for (i = 0; i < cnt; i++)
        	HeroXYInfoList[i].Write(msgWriter);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///请求开始战斗
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Club_Battle_Challenge(int clubId, int castleId, int clubWaveType, bool needWait = true)
    {
        msgWriter = ObtainWriter(21027);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(castleId);
        // clubWaveType is sent as a plain int after castleId, with no check on this side.
        msgWriter.writeInt(clubWaveType);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}

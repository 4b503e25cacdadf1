/*
 * Builds and sends club requests, one static method per request type. Each method passes one
 * message code to ObtainWriter and stores the returned writer in the shared static field
 * CGMessage.msgWriter, replacing whatever was there. It then writes its arguments in a fixed
 * order, appends a zero short, and calls SendPackage with the caller's needWait flag unchanged.
 * The order of the write calls is the payload layout, so reordering fields or changing a writeInt
 * to writeShort changes what the receiving side decodes. No method checks its arguments or reads
 * any reply.
 */
using System.Collections.Generic;

public class ClubCGMessage : CGMessage
{
    public ClubCGMessage()
    {
    }

    /// <summary>
    /// Layout: int clubId, then the zero short. Many of the requests below that take only a club id
    /// use this same two-field layout under a different code.
    /// </summary>
    public static void CG_Enter_Club(int clubId, bool needWait = true)
    {
		// 0x4e20 is the lowest code in this class; the other methods use codes from 0x4e28 to
		// 0x4e66, rising by 2 from one method to the next.
		CGMessage.msgWriter = ObtainWriter(0x4e20);
		CGMessage.msgWriter.writeInt(clubId);
		// Every method here writes this zero short after all its real fields. New fields go before
		// it, never after.
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Out_Club(int clubId, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e28);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Both paging values are shorts, so the payload is three shorts: page, pageSize, then the zero
    /// terminator.
    /// </summary>
    public static void CG_Get_Club_List(short page, short pageSize, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e2a);
		CGMessage.msgWriter.writeShort(page);
		CGMessage.msgWriter.writeShort(pageSize);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Club_Info(int id, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e2c);
		CGMessage.msgWriter.writeInt(id);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Join_Club(int id, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e2e);
		CGMessage.msgWriter.writeInt(id);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Carries no data of its own; the zero short is the whole payload. CG_Show_Club_Rank and
    /// CG_Get_Club_Id have the same layout.
    /// </summary>
    public static void CG_ReFresh_Club_Name(bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e30);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The two strings are written with writeUTF before the three ints, in parameter order: name,
    /// flag, limitCond, limitLv, limitVipLv.
    /// </summary>
    public static void CG_Create_Club(string clumName, string clubFlag, int limitCond, int limitLv, int limitVipLv, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e32);
		CGMessage.msgWriter.writeUTF(clumName);
		CGMessage.msgWriter.writeUTF(clubFlag);
		CGMessage.msgWriter.writeInt(limitCond);
		CGMessage.msgWriter.writeInt(limitLv);
		CGMessage.msgWriter.writeInt(limitVipLv);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Search_Club(string clumName, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e34);
		CGMessage.msgWriter.writeUTF(clumName);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_Club_Member_Info(int clubId, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e36);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_Apply_Info(int clubId, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e38);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Here the name and flag strings come first and clubId last. This is the reverse of the
    /// requests that begin with the id.
    /// </summary>
    public static void CG_Modify_Club_Name(string clubName, string clubFlag, int clubId, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e3a);
		CGMessage.msgWriter.writeUTF(clubName);
		CGMessage.msgWriter.writeUTF(clubFlag);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The text is written before clubId, matching CG_Modify_Club_Affiche below.
    /// </summary>
    public static void CG_Modify_Club_Notice(string notice, int clubId, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e3c);
		CGMessage.msgWriter.writeUTF(notice);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Modify_Club_Affiche(string affiche, int clubId, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e3e);
		CGMessage.msgWriter.writeUTF(affiche);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Fields are written exactly in parameter order, so clubId sits third, between limitLv and
    /// limitVip. In CG_Create_Club the three limits are adjacent instead. Callers must pass them in
    /// this order.
    /// </summary>
    public static void CG_Modify_Club_Apply(int limitCond, int limitLv, int clubId, int limitVip, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e40);
		CGMessage.msgWriter.writeInt(limitCond);
		CGMessage.msgWriter.writeInt(limitLv);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeInt(limitVip);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_Contribute_State(int clubId, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e42);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// scoreId precedes clubId, and CG_Contribution uses the same two-int order with contributeId.
    /// </summary>
    public static void CG_Get_Score_Reward(int scoreId, int clubId, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e44);
		CGMessage.msgWriter.writeInt(scoreId);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Contribution(int contributeId, int clubId, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e46);
		CGMessage.msgWriter.writeInt(contributeId);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Quit_Club(int clubId, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e48);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The member's uid is written as an 8-byte long before the int clubId. CG_Abdicate_Club and
    /// CG_Accept_Apply use the same layout.
    /// </summary>
    public static void CG_Evict_Club(long uid, int clubId, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e4a);
		CGMessage.msgWriter.writeLong(uid);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Abdicate_Club(long uid, int clubId, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e4c);
		CGMessage.msgWriter.writeLong(uid);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Replace_Lead(int clubId, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e4e);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Accept_Apply(long uid, int clubId, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e50);
		CGMessage.msgWriter.writeLong(uid);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The payload is a length-prefixed list. For uids {7, 9} and clubId 3 it writes int 2, long 7,
    /// long 9, int 3 and short 0. An empty list writes count 0 and no uids. A null list throws
    /// NullReferenceException at Count, after ObtainWriter has already run but before SendPackage.
    /// </summary>
    public static void CG_Reject_Apply(List<long> uidList, int clubId, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e52);
		int index;
		// The count is written before the loop. The receiver can then read exactly that many longs
		// before clubId.
		int count = uidList.Count;
		CGMessage.msgWriter.writeInt(count);
		for (index = 0; index < count; index++)
		{
			CGMessage.msgWriter.writeLong(uidList[index]);
		}
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Club_Rank(bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e54);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_Club_Id(bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x4e56);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 20056 is decimal for 0x4e58, so it continues the even sequence after 0x4e56. Unlike
    /// CG_Evict_Club, clubId is written before uid here.
    /// </summary>
    public static void CG_Appoint_ViceLead(int clubId, long uid, bool needWait = true)
    {
        CGMessage.msgWriter = ObtainWriter(20056);
        CGMessage.msgWriter.writeInt(clubId);
        CGMessage.msgWriter.writeLong(uid);
        CGMessage.msgWriter.writeShort(0);
        CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Cancle_ViceLead(int clubId, long uid, bool needWait = true)
    {
        // 20058 is decimal for 0x4e5a. The layout is the same as CG_Appoint_ViceLead: int clubId,
        // then long uid.
        CGMessage.msgWriter = ObtainWriter(20058);
        CGMessage.msgWriter.writeInt(clubId);
        CGMessage.msgWriter.writeLong(uid);
        CGMessage.msgWriter.writeShort(0);
        CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_Dissolve_Club(int clubId, bool needWait = true)
    {
        CGMessage.msgWriter = ObtainWriter(0x4e5c);
		CGMessage.msgWriter.writeInt(clubId);
        CGMessage.msgWriter.writeShort(0);
        CGMessage.msgWriter.SendPackage(needWait);
    }

    //发送工会boss信息
    public static void CG_CLUBBOSS_DATA(int clubId, bool needWait = true)
    {
        CGMessage.msgWriter = ObtainWriter(0x4e5e);
        CGMessage.msgWriter.writeInt(clubId);
        CGMessage.msgWriter.writeShort(0);
        CGMessage.msgWriter.SendPackage(needWait);
    }

    //挑战工会boss
    public static void CG_CLUBBOSS_DARE(int clubId, int bossId, bool needWait = true)
    {
        // clubId is written before bossId; both are ints.
        CGMessage.msgWriter = ObtainWriter(0x4e60);
        CGMessage.msgWriter.writeInt(clubId);
        CGMessage.msgWriter.writeInt(bossId);
        CGMessage.msgWriter.writeShort(0);
        CGMessage.msgWriter.SendPackage(needWait);
    }
    //查看工会伤害排行
    public static void CG_HURT_RANK_DATA(int clubId, bool needWait = true)
    {
        CGMessage.msgWriter = ObtainWriter(0x4e62);
        CGMessage.msgWriter.writeInt(clubId);
        CGMessage.msgWriter.writeShort(0);
        CGMessage.msgWriter.SendPackage(needWait);
    }
    //查看联盟伤害排行
    public static void CG_CLUB_HURT_RANK_DATA(bool needWait = true)
    {
        // Unlike CG_HURT_RANK_DATA, this sends no club id, only the terminator.
        CGMessage.msgWriter = ObtainWriter(0x4e64);
        CGMessage.msgWriter.writeShort(0);
        CGMessage.msgWriter.SendPackage(needWait);
    }

    public static void CG_BUY_DARE_NUM(int clubId, bool needWait = true)
    {
        CGMessage.msgWriter = ObtainWriter(0x4e66);
        CGMessage.msgWriter.writeInt(clubId);
        CGMessage.msgWriter.writeShort(0);
        CGMessage.msgWriter.SendPackage(needWait);
    }
}

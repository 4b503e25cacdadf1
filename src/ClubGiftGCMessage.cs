/*
 * Reads club-gift packets and forwards them to ClubGiftGCHandler in the same way the club handlers
 * do. CollectObservers registers eight ids. Each handler constructs its message, reads it from the
 * MsgReader, and forwards it only when MUtils.ShowGCMessageError(msg.feedback) returns false. No
 * state is held between calls.
 */
using DungeonData_Fields;

public class ClubGiftGCMessage : GCMessage
{

    public ClubGiftGCMessage() 
    {
    }

    override protected void CollectObservers()
    {
        // Ids 30000 to 30003 match none of the ids ClubGiftCGMessage sends. By contrast, 30005,
        // 30007, 30009 and 30011 are each one above a sent id (30004 to 30010).
        Register(30000, GC_Load_Club_Gift_Info);
        Register(30001, GC_Update_GetClubGift);
        Register(30002, GC_Update_MyGetClubGift);
        Register(30003, GC_Update_ClubGiftInfo);
        Register(30005, GC_SendClubGift);
        Register(30007, GC_GetClubGift);
        Register(30009, GC_Show_RoleSendGiftRank);
        Register(30011, GC_Show_GiftRewardInfo);
    }

    /// <summary>
    /// Each call builds a fresh message object, so two packets with id 30000 never share an object.
    /// </summary>
    public void GC_Load_Club_Gift_Info(MsgReader reader)
    {

        GC_Load_Club_Gift_Info_Msg msg = new GC_Load_Club_Gift_Info_Msg();
        msg.Read(reader);
        // Read comes first, so the feedback being checked is the one from this packet. A true
        // result ends the call without reaching ClubGiftGCHandler.
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGiftGCHandler.GC_Load_Club_Gift_Info(msg);
        }
    }

    public void GC_Update_GetClubGift(MsgReader reader)
    {

        GC_Update_GetClubGift_Msg msg = new GC_Update_GetClubGift_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGiftGCHandler.GC_Update_GetClubGift(msg);
        }
    }

    public void GC_Update_MyGetClubGift(MsgReader reader)
    {

        GC_Update_MyGetClubGift_Msg msg = new GC_Update_MyGetClubGift_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGiftGCHandler.GC_Update_MyGetClubGift(msg);
        }
    }

    public void GC_Update_ClubGiftInfo(MsgReader reader)
    {

        GC_Update_ClubGiftInfo_Msg msg = new GC_Update_ClubGiftInfo_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGiftGCHandler.GC_Update_ClubGiftInfo(msg);
        }
    }

    public void GC_SendClubGift(MsgReader reader)
    {
        GC_SendClubGift_Msg msg = new GC_SendClubGift_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGiftGCHandler.GC_SendClubGift(msg);
        }
    }

    public void GC_GetClubGift(MsgReader reader)
    {
        GC_GetClubGift_Msg msg = new GC_GetClubGift_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGiftGCHandler.GC_GetClubGift(msg);
        }
    }

    public void GC_Show_RoleSendGiftRank(MsgReader reader)
    {
        GC_Show_RoleSendGiftRank_Msg msg = new GC_Show_RoleSendGiftRank_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGiftGCHandler.GC_Show_RoleSendGiftRank(msg);
        }
    }

    /// <summary>
    /// Handles 30011, the highest id in this class; its message is read, checked and forwarded
    /// exactly like the others.
    /// </summary>
    public void GC_Show_GiftRewardInfo(MsgReader reader)
    {
        GC_Show_GiftRewardInfo_Msg msg = new GC_Show_GiftRewardInfo_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ClubGiftGCHandler.GC_Show_GiftRewardInfo(msg);
        }
    }
}

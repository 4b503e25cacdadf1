/// <summary>
/// Builds and sends club-gift requests. Each static method gets a writer for a fixed id from
/// ObtainWriter and stores it in the shared static msgWriter. It then writes its arguments in
/// parameter order, appends writeShort(0), and calls SendPackage with needWait, which defaults to
/// true.
/// </summary>
public class ClubGiftCGMessage : CGMessage
{

    public ClubGiftCGMessage() 
    {
    }

    public static void CG_SendClubGift(int clubId, int giftId, bool needWait = true)
    {
        // The ids 30004, 30006, 30008 and 30010 are each one below an id registered in
        // ClubGiftGCMessage.
        msgWriter = ObtainWriter(30004);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(giftId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_GetClubGift(int clubId, long giftKey, int clubGiftType, bool needWait = true)
    {
        msgWriter = ObtainWriter(30006);
        msgWriter.writeInt(clubId);
        // giftKey is written as a long between two ints, so the layout is int, long, int, followed
        // by the closing short.
        msgWriter.writeLong(giftKey);
        msgWriter.writeInt(clubGiftType);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_RoleSendGiftRank(int clubId, int rankType, bool needWait = true)
    {
        msgWriter = ObtainWriter(30008);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(rankType);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_GiftRewardInfo(int clubId, long giftKey, int clubGiftType, bool needWait = true)
    {
        msgWriter = ObtainWriter(30010);
        msgWriter.writeInt(clubId);
        msgWriter.writeLong(giftKey);
        msgWriter.writeInt(clubGiftType);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}

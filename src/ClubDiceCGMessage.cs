/// <summary>
/// Sends club dice requests through the shared CGMessage.msgWriter, each under its own code from
/// 0x5228 to 0x5232 in steps of 2. Every request except the rank request writes clubId first as an
/// int. The first four follow it with the player's uid as a long. Each request ends with a zero
/// short before SendPackage receives needWait unchanged.
/// </summary>
public class ClubDiceCGMessage : CGMessage
{
    public ClubDiceCGMessage()
    {
    }

    /// <summary>
    /// 进入公会骰子
    /// </summary>
    public static void CG_Club_Enter_Dice(int clubId, long uid, bool needWait = true)
    {
		CGMessage.msgWriter = ObtainWriter(0x5228);
		CGMessage.msgWriter.writeInt(clubId);
		CGMessage.msgWriter.writeLong(uid);
		CGMessage.msgWriter.writeShort(0);
		CGMessage.msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 开始公会骰子
    /// </summary>
    public static void CG_Club_Start_Dice(int clubId, long uid, bool needWait = true)
    {
        CGMessage.msgWriter = ObtainWriter(0x522A);
        CGMessage.msgWriter.writeInt(clubId);
        CGMessage.msgWriter.writeLong(uid);
        CGMessage.msgWriter.writeShort(0);
        CGMessage.msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 摇骰子
    /// </summary>
    public static void CG_Club_Change_Dice(int clubId, long uid, int isFree, bool needWait = true)
    {
        CGMessage.msgWriter = ObtainWriter(0x522C);
        CGMessage.msgWriter.writeInt(clubId);
        CGMessage.msgWriter.writeLong(uid);
        // isFree is an int, not a bool, and follows uid. The layout is int, long, int, short,
        // which is one int longer than the neighbouring enter, start and settle requests.
        CGMessage.msgWriter.writeInt(isFree);
        CGMessage.msgWriter.writeShort(0);
        CGMessage.msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 公会骰子结算
    /// </summary>
    public static void CG_Club_Accounts_Dice(int clubId, long uid, bool needWait = true)
    {
        CGMessage.msgWriter = ObtainWriter(0x522E);
        CGMessage.msgWriter.writeInt(clubId);
        CGMessage.msgWriter.writeLong(uid);
        CGMessage.msgWriter.writeShort(0);
        CGMessage.msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// 获取公会排行
    /// </summary>
    public static void CG_Club_Dice_Rank(bool needWait = true)
    {
        // Carries no club or player id; the payload is only the zero short.
        CGMessage.msgWriter = ObtainWriter(0x5230);
        CGMessage.msgWriter.writeShort(0);
        CGMessage.msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 显示公会形象
    /// </summary>
    public static void CG_Club_Show_Image(int clubId, bool needWait = true)
    {
        CGMessage.msgWriter = ObtainWriter(0x5232);
        // Only clubId is sent here, without the uid that the four preceding dice requests include.
        CGMessage.msgWriter.writeInt(clubId);
        CGMessage.msgWriter.writeShort(0);
        CGMessage.msgWriter.SendPackage(needWait);
    }
}

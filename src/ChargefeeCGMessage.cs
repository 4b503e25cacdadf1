/// <summary>
/// Sends the charge-fee activity requests. Each builder writes the long giftKey first, then its own
/// fields, then a trailing short 0, all through the shared static msgWriter before SendPackage.
/// </summary>
public class ChargefeeCGMessage : CGMessage 
{
    ///<summary>
    ///显示充值返利活动
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Show_ChargeFee(long giftKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(15100);
        msgWriter.writeLong(giftKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///抢答 点击的答案选项为 1 2 3 4
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Rob_ChargeFee(long giftKey, int chargeFeeOper, bool needWait = true)
    {
        msgWriter = ObtainWriter(15102);
        msgWriter.writeLong(giftKey);
        // The chosen option goes out exactly as given, with no range check on this side.
        msgWriter.writeInt(chargeFeeOper);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    ///<summary>
    ///点击最佳回答
    ///<para>协议结构:无</para>
    ///</summary>
    public static void CG_Click_Best_ChargeFee(long giftKey, string bestContext, bool needWait = true)
    {
        msgWriter = ObtainWriter(15104);
        msgWriter.writeLong(giftKey);
        // The text is written with writeUTF after giftKey, so the long comes before the string in
        // the body.
        msgWriter.writeUTF(bestContext);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}

/*
 * Sends special-price shop requests. Each writes its int arguments, then a zero short, through the
 * shared msgWriter.
 */
using UnityEngine;

public class SpecialPriceShopCGMessage : CGMessage
{
    public SpecialPriceShopCGMessage() : base() { }

    //发送 查看精彩推荐界面数据 (13300)
    public static void CG_Show_SpecialPriceShop(int shopType, bool needWait = true)
    {
        msgWriter = ObtainWriter(13300);
        msgWriter.writeInt(shopType);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 刷新特惠数据 (13301)
    public static void CG_Refresh_SpecialPriceShop(int shopType, bool needWait = true)
    {
        msgWriter = ObtainWriter(13301);
        msgWriter.writeInt(shopType);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    //发送 购买商品 (13303)
    public static void CG_Buy_SpecialPriceShop(int shopId, int shopType, bool needWait = true)
    {
        msgWriter = ObtainWriter(13303);
        // shopId is written before shopType, and the layout depends on that order.
        msgWriter.writeInt(shopId);
        msgWriter.writeInt(shopType);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}

/*
 * Registers two shop replies. Each is decoded, gated on feedback and passed to
 * SpecialPriceShopGCHandler.
 */
using UnityEngine;

public class SpecialPriceShopGCMessage : GCMessage
{
    // 构造函数
    public SpecialPriceShopGCMessage()
    {
    }

    protected override void CollectObservers()
    {
        Register((short)(GCMessageType.GC_Show_SpecialPriceShop), GC_Show_SpecialPriceShop);
        Register((short)(GCMessageType.GC_Buy_SpecialPriceShop), GC_Buy_SpecialPriceShop);
    }

    //返回 查看精彩推荐界面数据 (13302)
    public void GC_Show_SpecialPriceShop(MsgReader reader)
    {
        // This answers CG_Show_SpecialPriceShop: 13300 + 2 = 13302, because the refresh request
        // takes 13301.
        GC_Show_SpecialPriceShop_Msg msg = new GC_Show_SpecialPriceShop_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SpecialPriceShopGCHandler.GC_Show_SpecialPriceShop(msg);
    }

    //返回 购买商品  (13304)
    public void GC_Buy_SpecialPriceShop(MsgReader reader)
    {
        // If the feedback check fails, the purchase result is not forwarded.
        GC_Buy_SpecialPriceShop_Msg msg = new GC_Buy_SpecialPriceShop_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SpecialPriceShopGCHandler.GC_Buy_SpecialPriceShop(msg);
    }
}

/*
 * Forwards recharge messages. First-recharge, double first-recharge and best-sell data go to
 * ChargeDataCenter. Order status checks and direct-charge success go to RechargeManager.
 */
using UnityEngine;

public class ChargeGCHandler
{
    public ChargeGCHandler()
    {
    }

    // 充值
    public static void GC_Charge_Info(GC_Charge_Info_Msg msg)
    {
    }

    // 首次充值信息
    public static void GC_Charge_First(GC_Charge_First_Msg msg)
    {
        ChargeDataCenter.ReceiveFirstRechargeInfo(msg);
    }

    public static void GC_Charge_First_Double(GC_Charge_First_Double_Msg msg)
    {
        ChargeDataCenter.ReceiveFirstRechargeDoubleInfo(msg);
    }

    public static void GC_Update_Charge_First_Double(GC_Update_Charge_First_Double_Msg msg)
    {
        ChargeDataCenter.UpdateFirstRechargeDoubleInfo(msg);
    }

    // 检查充值状态
    public static void GC_Check_Charge_Status(GC_Check_Charge_Status_Msg msg)
    {
        // The whole order status list goes to RechargeManager in one call.
        RechargeManager.GetInstance().UpdateOrderStatus(msg.chargeNoStateInfoList);
    }

    public static void GC_Charge_Direct(GC_Charge_Direct_Msg msg)
    {
        // Shows a fixed success tip and then reports success to RechargeManager; no field of the
        // message is read.
        UIPopTipsManager.PopText("充值成功");
        RechargeManager.GetInstance().OnBuySuccess("success");
    }

    public static void GC_Get_SeckillCharge(GC_Get_SeckillCharge_Msg msg)
    {
        ChargeDataCenter.ReceiveBestSellInfo(msg);
    }

    public static void GC_Get_SeckillReward(GC_Get_SeckillReward_Msg msg)
    {
        ChargeDataCenter.ReceiveBestSellRewardResult(msg);
    }

}

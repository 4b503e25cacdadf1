/*
 * Decodes server messages for the charge feature and forwards them to ChargeGCHandler.
 * CollectObservers ties each incoming code to one method of this class. Each method builds the
 * matching message object, fills it with Read, and checks its feedback through
 * MUtils.ShowGCMessageError. It passes the message on only when that call returns false. A request
 * in ChargeCGMessage and the handler of the same name here use consecutive codes, such as 10600
 * and 10601 for the charge info and 10606 and 10607 for the order status check.
 */
using UnityEngine;

/// <summary>  
/// Desc: GC_ChargeMessage Process  
/// </summary>  
public class ChargeGCMessage : GCMessage 
{
    /// <summary>
    /// Each code maps to exactly one handler. A new server message needs both a handler method and
    /// a Register line here; a method without a Register line is never reached through this class.
    /// </summary>
    protected override void CollectObservers()
    {
        Register(10601, GC_Charge_Info);
        Register(10603, GC_Charge_First);
        Register(10604, GC_Charge_First_Double);
        Register(10605, GC_Update_Charge_First_Double);
        Register(10607, GC_Check_Charge_Status);
        Register(10609, GC_Charge_Direct);
        Register(10612, GC_Get_SeckillCharge);
        Register(10614, GC_Get_SeckillReward);
    }

    ///<summary>
    ///获取充值信息返回
    ///<para>协议结构:GC_Charge_Info_Msg</para>
    ///</summary>
    public void GC_Charge_Info(MsgReader reader)
    {
        GC_Charge_Info_Msg msg = new GC_Charge_Info_Msg();
        msg.Read(reader);
        // Read has to run first because the message is new and feedback is one of the fields it
        // fills. When ShowGCMessageError returns true the method returns early, so ChargeGCHandler
        // only sees messages that passed this check.
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ChargeGCHandler.GC_Charge_Info(msg); 
    }

    ///<summary>
    ///首冲状态回复
    ///<para>协议结构:GC_Charge_First_Msg</para>
    ///</summary>
    public void GC_Charge_First(MsgReader reader)
    {
        GC_Charge_First_Msg msg = new GC_Charge_First_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ChargeGCHandler.GC_Charge_First(msg); 
    }

    ///<summary>
    ///首冲双倍返回
    ///<para>协议结构:GC_Charge_First_Double_Msg</para>
    ///</summary>
    public void GC_Charge_First_Double(MsgReader reader)
    {
        GC_Charge_First_Double_Msg msg = new GC_Charge_First_Double_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ChargeGCHandler.GC_Charge_First_Double(msg); 
    }

    ///<summary>
    ///刷新首冲双倍状态
    ///<para>协议结构:GC_Update_Charge_First_Double_Msg</para>
    ///</summary>
    public void GC_Update_Charge_First_Double(MsgReader reader)
    {
        GC_Update_Charge_First_Double_Msg msg = new GC_Update_Charge_First_Double_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ChargeGCHandler.GC_Update_Charge_First_Double(msg); 
    }

    ///<summary>
    ///检测订单充值状态
    ///<para>协议结构:GC_Check_Charge_Status_Msg</para>
    ///</summary>
    public void GC_Check_Charge_Status(MsgReader reader)
    {
        GC_Check_Charge_Status_Msg msg = new GC_Check_Charge_Status_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ChargeGCHandler.GC_Check_Charge_Status(msg); 
    }

    ///<summary>
    ///直购充值
    ///<para>协议结构:GC_Charge_Direct_Msg</para>
    ///</summary>
    public void GC_Charge_Direct(MsgReader reader)
    {
        GC_Charge_Direct_Msg msg = new GC_Charge_Direct_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ChargeGCHandler.GC_Charge_Direct(msg); 
    }

    ///<summary>
    ///每日特惠的具体信息
    ///<para>协议结构:GC_Get_SeckillCharge_Msg</para>
    ///</summary>
    public void GC_Get_SeckillCharge(MsgReader reader)
    {
        // This handler is registered under 10612. The request CG_Get_SeckillReward uses 10613, and
        // its same-named reply is handled by GC_Get_SeckillReward under 10614.
        GC_Get_SeckillCharge_Msg msg = new GC_Get_SeckillCharge_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ChargeGCHandler.GC_Get_SeckillCharge(msg); 
    }

    ///<summary>
    ///领取后的每日特惠档次和奖励信息
    ///<para>协议结构:GC_Get_SeckillReward_Msg</para>
    ///</summary>
    public void GC_Get_SeckillReward(MsgReader reader)
    {
        GC_Get_SeckillReward_Msg msg = new GC_Get_SeckillReward_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ChargeGCHandler.GC_Get_SeckillReward(msg); 
    }
}

/*
 * Turns charge-fee server messages into typed objects and hands them to ChargefeeGCHandler.
 * CollectObservers binds 15101, 15103 and 15105 to the handlers named after the three
 * ChargefeeCGMessage requests, each one code above its request. It binds 15106 to the countdown
 * message. Each handler reads the message, returns when MUtils.ShowGCMessageError reports true for
 * its feedback, and otherwise forwards it.
 */
using UnityEngine;

/// <summary>  
/// Desc: GC_ChargefeeMessage Process  
/// </summary>  
public class ChargefeeGCMessage : GCMessage 
{
    protected override void CollectObservers()
    {
        Register(15101, GC_Show_ChargeFee);
        Register(15103, GC_Rob_ChargeFee);
        Register(15105, GC_Click_Best_ChargeFee);
        Register(15106, GC_ChargeFee_Time);
    }

    ///<summary>
    ///显示充值返利活动
    ///<para>协议结构:GC_Show_ChargeFee_Msg</para>
    ///</summary>
    public void GC_Show_ChargeFee(MsgReader reader)
    {
        GC_Show_ChargeFee_Msg msg = new GC_Show_ChargeFee_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ChargefeeGCHandler.GC_Show_ChargeFee(msg); 
    }

    ///<summary>
    ///抢答 点击的答案选项为 1 2 3 4
    ///<para>协议结构:GC_Rob_ChargeFee_Msg</para>
    ///</summary>
    public void GC_Rob_ChargeFee(MsgReader reader)
    {
        GC_Rob_ChargeFee_Msg msg = new GC_Rob_ChargeFee_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ChargefeeGCHandler.GC_Rob_ChargeFee(msg); 
    }

    ///<summary>
    ///点击最佳回答
    ///<para>协议结构:GC_Click_Best_ChargeFee_Msg</para>
    ///</summary>
    public void GC_Click_Best_ChargeFee(MsgReader reader)
    {
        GC_Click_Best_ChargeFee_Msg msg = new GC_Click_Best_ChargeFee_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ChargefeeGCHandler.GC_Click_Best_ChargeFee(msg); 
    }

    ///<summary>
    ///限时的倒计时
    ///<para>协议结构:GC_ChargeFee_Time_Msg</para>
    ///</summary>
    public void GC_ChargeFee_Time(MsgReader reader)
    {
        GC_ChargeFee_Time_Msg msg = new GC_ChargeFee_Time_Msg();
        msg.Read(reader);
        // As in the other handlers, a true result from the feedback check returns before
        // ChargefeeGCHandler is called. That handler never receives a countdown message the check
        // rejected.
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ChargefeeGCHandler.GC_ChargeFee_Time(msg); 
    }
}

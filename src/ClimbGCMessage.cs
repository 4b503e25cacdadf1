/*
 * Receives climb-feature messages from the server, decodes each into its message class and
 * forwards it to ClimbGCHandler. CollectObservers registers eleven codes from 10701 to 10719. Each
 * handler follows the same three steps: Read, a feedback check through MUtils.ShowGCMessageError,
 * and a call into ClimbGCHandler only when that check returns false. Codes 10701 to 10703 all sit
 * directly above the 10700 panel request. From 10705 on, the odd codes pair with the even request
 * codes of ClimbCGMessage.
 */
using UnityEngine;

/// <summary>  
/// Desc: GC_ClimbMessage Process  
/// </summary>  
public class ClimbGCMessage : GCMessage 
{
    /// <summary>
    /// Register pairs a code with a method group, and the code must match the one the server sends.
    /// From 10705 on, each code is one above the ClimbCGMessage request with the same name, e.g.
    /// 10708 and 10709 for the sweep.
    /// </summary>
    protected override void CollectObservers()
    {
        Register(10701, GC_Climb_StepsInfo);
        Register(10702, GC_Climb_ExpandInfo);
        Register(10703, GC_Climb_Info);
        Register(10705, GC_Get_ClimbRanking);
        Register(10707, GC_Buy_Precious);
        Register(10709, GC_Sweep_Steps);
        Register(10711, GC_Reset_Climb);
        Register(10713, GC_Select_Att);
        Register(10715, GC_Dekaron_HiddenPass);
        Register(10717, GC_Dekaron_Pass);
        Register(10719, GC_Pass_Reward);
    }

    ///<summary>
    ///踏青布告栏刷新预览
    ///<para>协议结构:GC_Climb_StepsInfo_Msg</para>
    ///</summary>
    public void GC_Climb_StepsInfo(MsgReader reader)
    {
        GC_Climb_StepsInfo_Msg msg = new GC_Climb_StepsInfo_Msg();
        msg.Read(reader);
        // The feedback check must follow Read, since feedback is decoded from the stream.
        // Returning here leaves ClimbGCHandler uncalled, so nothing downstream receives a preview
        // the check rejected.
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClimbGCHandler.GC_Climb_StepsInfo(msg); 
    }

    ///<summary>
    ///踏青布告栏数据刷新
    ///<para>协议结构:GC_Climb_ExpandInfo_Msg</para>
    ///</summary>
    public void GC_Climb_ExpandInfo(MsgReader reader)
    {
        GC_Climb_ExpandInfo_Msg msg = new GC_Climb_ExpandInfo_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClimbGCHandler.GC_Climb_ExpandInfo(msg); 
    }

    ///<summary>
    ///请求踏青面板回调
    ///<para>协议结构:GC_Climb_Info_Msg</para>
    ///</summary>
    public void GC_Climb_Info(MsgReader reader)
    {
        GC_Climb_Info_Msg msg = new GC_Climb_Info_Msg();
        msg.Read(reader);
        // This is the reply to the panel request that CG_Get_ClimbInfo sends on 10700, two codes
        // lower than the usual one.
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClimbGCHandler.GC_Climb_Info(msg); 
    }

    ///<summary>
    ///排行榜返回
    ///<para>协议结构:GC_Get_ClimbRanking_Msg</para>
    ///</summary>
    public void GC_Get_ClimbRanking(MsgReader reader)
    {
        GC_Get_ClimbRanking_Msg msg = new GC_Get_ClimbRanking_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClimbGCHandler.GC_Get_ClimbRanking(msg); 
    }

    ///<summary>
    ///购买珍贵道具的返回
    ///<para>协议结构:GC_Buy_Precious_Msg</para>
    ///</summary>
    public void GC_Buy_Precious(MsgReader reader)
    {
        GC_Buy_Precious_Msg msg = new GC_Buy_Precious_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClimbGCHandler.GC_Buy_Precious(msg); 
    }

    ///<summary>
    ///扫荡并且获得的奖励
    ///<para>协议结构:GC_Sweep_Steps_Msg</para>
    ///</summary>
    public void GC_Sweep_Steps(MsgReader reader)
    {
        GC_Sweep_Steps_Msg msg = new GC_Sweep_Steps_Msg();
        msg.Read(reader);
        // A sweep message that fails the feedback check never reaches ClimbGCHandler, so the
        // rewards it carries are not handed on.
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClimbGCHandler.GC_Sweep_Steps(msg); 
    }

    ///<summary>
    ///重置扫荡返回
    ///<para>协议结构:GC_Reset_Climb_Msg</para>
    ///</summary>
    public void GC_Reset_Climb(MsgReader reader)
    {
        GC_Reset_Climb_Msg msg = new GC_Reset_Climb_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClimbGCHandler.GC_Reset_Climb(msg); 
    }

    ///<summary>
    ///隐士加成属性更变返回
    ///<para>协议结构:GC_Select_Att_Msg</para>
    ///</summary>
    public void GC_Select_Att(MsgReader reader)
    {
        GC_Select_Att_Msg msg = new GC_Select_Att_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClimbGCHandler.GC_Select_Att(msg); 
    }

    ///<summary>
    ///蓝拖雪山 玩家进入隐藏本返回
    ///<para>协议结构:GC_Dekaron_HiddenPass_Msg</para>
    ///</summary>
    public void GC_Dekaron_HiddenPass(MsgReader reader)
    {
        GC_Dekaron_HiddenPass_Msg msg = new GC_Dekaron_HiddenPass_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClimbGCHandler.GC_Dekaron_HiddenPass(msg); 
    }

    ///<summary>
    ///蓝拖雪山章节通关
    ///<para>协议结构:GC_Dekaron_Pass_Msg</para>
    ///</summary>
    public void GC_Dekaron_Pass(MsgReader reader)
    {
        GC_Dekaron_Pass_Msg msg = new GC_Dekaron_Pass_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClimbGCHandler.GC_Dekaron_Pass(msg); 
    }

    ///<summary>
    ///领取章节宝箱
    ///<para>协议结构:GC_Pass_Reward_Msg</para>
    ///</summary>
    public void GC_Pass_Reward(MsgReader reader)
    {
        GC_Pass_Reward_Msg msg = new GC_Pass_Reward_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClimbGCHandler.GC_Pass_Reward(msg); 
    }
}

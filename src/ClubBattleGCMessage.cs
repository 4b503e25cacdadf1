/*
 * Receives club-battle messages, decodes each into its typed message and forwards it to
 * ClubBattleGCHandler. CollectObservers registers fifteen codes from 21001 to 21031. Every handler
 * runs Read, then passes the decoded feedback to MUtils.ShowGCMessageError, and calls the handler
 * only when that check returns false. Several codes have no request of the same name in
 * ClubBattleCGMessage, such as the PVP rank, the reinforcement update and delete, and the
 * first-kill messages.
 */
using UnityEngine;

/// <summary>  
/// Desc: GC_ClubBattleMessage Process  
/// </summary>  
public class ClubBattleGCMessage : GCMessage 
{
    /// <summary>
    /// Most codes that have a same-named request sit one above it, such as 21000 and 21001 for
    /// entering. GC_Club_Help_Hero sits at 21014, two above its 21012 request. 21026 is the only
    /// handler registered for hero placement, while the PVE and PVP requests go out on 21024 and
    /// 21025.
    /// </summary>
    protected override void CollectObservers()
    {
        Register(21001, GC_Club_Enter_Battle);
        Register(21002, GC_Club_Pvp_Rank);
        Register(21004, GC_Club_BuyChallenge_Info);
        Register(21006, GC_Club_Level_Info);
        Register(21008, GC_Club_Battle_Inspire);
        Register(21010, GC_Club_Battle_InspireList);
        Register(21011, GC_Club_HeroHelpList_Show);
        Register(21014, GC_Club_Help_Hero);
        Register(21018, GC_Club_Help_Hero_Update);
        Register(21019, GC_Club_Help_Hero_Delete);
        Register(21021, GC_Club_Battle_Status);
        Register(21023, GC_Club_Battle_Rank);
        Register(21026, GC_Club_Battle_HeroIn);
        Register(21028, GC_Club_Battle_Challenge);
        Register(21031, GC_Club_Battle_FirstKill);
    }

    ///<summary>
    ///进入公会争霸(-1无公会-2 20分钟未开放  -3  等待公会战还没开始  -4公会战已经开始) (0成功)
    ///<para>协议结构:GC_Club_Enter_Battle_Msg</para>
    ///</summary>
    public void GC_Club_Enter_Battle(MsgReader reader)
    {
        GC_Club_Enter_Battle_Msg msg = new GC_Club_Enter_Battle_Msg();
        msg.Read(reader);
        // Whether a result such as those listed in the summary stops here depends on
        // MUtils.ShowGCMessageError. ClubBattleGCHandler receives the message only when that call
        // returns false.
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClubBattleGCHandler.GC_Club_Enter_Battle(msg); 
    }

    ///<summary>
    ///pvp消息返回
    ///<para>协议结构:GC_Club_Pvp_Rank_Msg</para>
    ///</summary>
    public void GC_Club_Pvp_Rank(MsgReader reader)
    {
        GC_Club_Pvp_Rank_Msg msg = new GC_Club_Pvp_Rank_Msg();
        msg.Read(reader);
        // Registered under 21002, between the enter reply and the purchase reply, with no request
        // of its own in ClubBattleCGMessage.
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClubBattleGCHandler.GC_Club_Pvp_Rank(msg); 
    }

    ///<summary>
    ///购买主界面显示信息
    ///<para>协议结构:GC_Club_BuyChallenge_Info_Msg</para>
    ///</summary>
    public void GC_Club_BuyChallenge_Info(MsgReader reader)
    {
        GC_Club_BuyChallenge_Info_Msg msg = new GC_Club_BuyChallenge_Info_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClubBattleGCHandler.GC_Club_BuyChallenge_Info(msg); 
    }

    ///<summary>
    ///请求副本信息回调
    ///<para>协议结构:GC_Club_Level_Info_Msg</para>
    ///</summary>
    public void GC_Club_Level_Info(MsgReader reader)
    {
        GC_Club_Level_Info_Msg msg = new GC_Club_Level_Info_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClubBattleGCHandler.GC_Club_Level_Info(msg); 
    }

    ///<summary>
    ///鼓舞返回
    ///<para>协议结构:GC_Club_Battle_Inspire_Msg</para>
    ///</summary>
    public void GC_Club_Battle_Inspire(MsgReader reader)
    {
        GC_Club_Battle_Inspire_Msg msg = new GC_Club_Battle_Inspire_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClubBattleGCHandler.GC_Club_Battle_Inspire(msg); 
    }

    ///<summary>
    ///鼓舞列表返回
    ///<para>协议结构:GC_Club_Battle_InspireList_Msg</para>
    ///</summary>
    public void GC_Club_Battle_InspireList(MsgReader reader)
    {
        GC_Club_Battle_InspireList_Msg msg = new GC_Club_Battle_InspireList_Msg();
        msg.Read(reader);
        // The inspire list arrives on 21010, while CG_Club_Battle_Show_Inspire sends on 21009. The
        // two match by code though not by name.
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClubBattleGCHandler.GC_Club_Battle_InspireList(msg); 
    }

    ///<summary>
    ///增援列表显示()
    ///<para>协议结构:GC_Club_HeroHelpList_Show_Msg</para>
    ///</summary>
    public void GC_Club_HeroHelpList_Show(MsgReader reader)
    {
        GC_Club_HeroHelpList_Show_Msg msg = new GC_Club_HeroHelpList_Show_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClubBattleGCHandler.GC_Club_HeroHelpList_Show(msg); 
    }

    ///<summary>
    ///增援
    ///<para>协议结构:GC_Club_Help_Hero_Msg</para>
    ///</summary>
    public void GC_Club_Help_Hero(MsgReader reader)
    {
        GC_Club_Help_Hero_Msg msg = new GC_Club_Help_Hero_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClubBattleGCHandler.GC_Club_Help_Hero(msg); 
    }

    ///<summary>
    ///更新基友
    ///<para>协议结构:GC_Club_Help_Hero_Update_Msg</para>
    ///</summary>
    public void GC_Club_Help_Hero_Update(MsgReader reader)
    {
        GC_Club_Help_Hero_Update_Msg msg = new GC_Club_Help_Hero_Update_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClubBattleGCHandler.GC_Club_Help_Hero_Update(msg); 
    }

    ///<summary>
    ///删除增援
    ///<para>协议结构:GC_Club_Help_Hero_Delete_Msg</para>
    ///</summary>
    public void GC_Club_Help_Hero_Delete(MsgReader reader)
    {
        GC_Club_Help_Hero_Delete_Msg msg = new GC_Club_Help_Hero_Delete_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClubBattleGCHandler.GC_Club_Help_Hero_Delete(msg); 
    }

    ///<summary>
    ///请求公会争霸状态返回
    ///<para>协议结构:GC_Club_Battle_Status_Msg</para>
    ///</summary>
    public void GC_Club_Battle_Status(MsgReader reader)
    {
        GC_Club_Battle_Status_Msg msg = new GC_Club_Battle_Status_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClubBattleGCHandler.GC_Club_Battle_Status(msg); 
    }

    ///<summary>
    ///请求公会美霸的排行 （前100）
    ///<para>协议结构:GC_Club_Battle_Rank_Msg</para>
    ///</summary>
    public void GC_Club_Battle_Rank(MsgReader reader)
    {
        GC_Club_Battle_Rank_Msg msg = new GC_Club_Battle_Rank_Msg();
        msg.Read(reader);
        // No cap is applied here; the number of entries is whatever GC_Club_Battle_Rank_Msg.Read
        // decodes.
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClubBattleGCHandler.GC_Club_Battle_Rank(msg); 
    }

    ///<summary>
    ///请求PVE返回
    ///<para>协议结构:GC_Club_Battle_HeroIn_Msg</para>
    ///</summary>
    public void GC_Club_Battle_HeroIn(MsgReader reader)
    {
        GC_Club_Battle_HeroIn_Msg msg = new GC_Club_Battle_HeroIn_Msg();
        msg.Read(reader);
        // This one handler takes GC_Club_Battle_HeroIn_Msg from 21026. Nothing in this class
        // separates PVE from PVP, so any distinction has to come from the decoded message or from
        // ClubBattleGCHandler.
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClubBattleGCHandler.GC_Club_Battle_HeroIn(msg); 
    }

    ///<summary>
    ///请求开始战斗
    ///<para>协议结构:GC_Club_Battle_Challenge_Msg</para>
    ///</summary>
    public void GC_Club_Battle_Challenge(MsgReader reader)
    {
        GC_Club_Battle_Challenge_Msg msg = new GC_Club_Battle_Challenge_Msg();
        msg.Read(reader);
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClubBattleGCHandler.GC_Club_Battle_Challenge(msg); 
    }

    ///<summary>
    ///公会争霸第一杀
    ///<para>协议结构:GC_Club_Battle_FirstKill_Msg</para>
    ///</summary>
    public void GC_Club_Battle_FirstKill(MsgReader reader)
    {
        GC_Club_Battle_FirstKill_Msg msg = new GC_Club_Battle_FirstKill_Msg();
        msg.Read(reader);
        // A first-kill message that fails the feedback check is dropped here and never reaches
        // ClubBattleGCHandler.GC_Club_Battle_FirstKill.
        if(MUtils.ShowGCMessageError(msg.feedback)) return;
        ClubBattleGCHandler.GC_Club_Battle_FirstKill(msg); 
    }
}

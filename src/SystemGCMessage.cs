/*
 * Receives system replies. CollectObservers registers nine handlers by message type cast to short.
 * Each handler decodes a new message, stops when MUtils.ShowGCMessageError reports an error in
 * feedback, and otherwise calls the SystemGCHandler method of the same name. This covers the reply
 * ids that answer the SystemCGMessage requests, such as 13402 for 13401, and also 13400, 13403,
 * 13410 and 13416, which have no request of that id minus one in SystemCGMessage.
 */
using UnityEngine;

public class SystemGCMessage : GCMessage
{
    // 构造函数
    public SystemGCMessage()
    {
    }

    /// <summary>
    /// Every id registered here needs a matching handler method, and each one maps to exactly one
    /// method.
    /// </summary>
    protected override void CollectObservers()
    {
        Register((short)(GCMessageType.GC_Sys_Reward), GC_Sys_Reward);
        Register((short)(GCMessageType.GC_System_Time), GC_System_Time);
        Register((short)(GCMessageType.GC_User_Unusual), GC_User_Unusual);
        Register((short)(GCMessageType.GC_Sys_Backstage), GC_Sys_Backstage);
        Register((short)(GCMessageType.GC_Sys_Exit), GC_Sys_Exit);
        Register((short)(GCMessageType.GC_Get_Equipment_Ornaments), GC_Get_Equipment_Ornaments);
        Register((short)(GCMessageType.GC_Send_WorldOut), GC_Send_WorldOut);
        Register((short)(GCMessageType.GC_WorldOut_Content), GC_WorldOut_Content);
        Register((short)(GCMessageType.GC_Key), GC_Key);
    }

    //返回 系统自动奖励商城次数 (13400)
    public void GC_Sys_Reward(MsgReader reader)
    {
        GC_Sys_Reward_Msg msg = new GC_Sys_Reward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SystemGCHandler.GC_Sys_Reward(msg);
    }

    //返回 服务器 时间 (13402)
    public void GC_System_Time(MsgReader reader)
    {
        // This pairs with CG_Sys_GetTime (13401 + 1). When feedback fails, no time value reaches
        // SystemGCHandler.
        GC_System_Time_Msg msg = new GC_System_Time_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SystemGCHandler.GC_System_Time(msg);
    }

    //返回 User发生异常 (13403)
    public void GC_User_Unusual(MsgReader reader)
    {
        GC_User_Unusual_Msg msg = new GC_User_Unusual_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SystemGCHandler.GC_User_Unusual(msg);
    }

    //返回 登录情况 (13405)
    public void GC_Sys_Backstage(MsgReader reader)
    {
        // This answers CG_Sys_Backstage (13404 → 13405). The next handler answers CG_Sys_Exit
        // (13406 → 13407).
        GC_Sys_Backstage_Msg msg = new GC_Sys_Backstage_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SystemGCHandler.GC_Sys_Backstage(msg);
    }

    //返回 登出后台 (13407)
    public void GC_Sys_Exit(MsgReader reader)
    {
        GC_Sys_Exit_Msg msg = new GC_Sys_Exit_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SystemGCHandler.GC_Sys_Exit(msg);
    }

    //返回 请求查看装备声缀 (13409)
    public void GC_Get_Equipment_Ornaments(MsgReader reader)
    {
        // This is the reply to CG_Get_Equipment_Ornaments (13408 → 13409).
        GC_Get_Equipment_Ornaments_Msg msg = new GC_Get_Equipment_Ornaments_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SystemGCHandler.GC_Get_Equipment_Ornaments(msg);
    }

    //返回 世界聊天 (13415)
    public void GC_Send_WorldOut(MsgReader reader)
    {
        // This answers CG_Send_WorldOut (13414 → 13415). The chat content itself is handled
        // separately, by GC_WorldOut_Content with id 13416.
        GC_Send_WorldOut_Msg msg = new GC_Send_WorldOut_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SystemGCHandler.GC_Send_WorldOut(msg);
    }

    //返回 世界聊天内容 (13416)
    public void GC_WorldOut_Content(MsgReader reader)
    {
        GC_WorldOut_Content_Msg msg = new GC_WorldOut_Content_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SystemGCHandler.GC_WorldOut_Content(msg);
    }

    //返回 发送是否需要客户端输入激活码 (13410)
    public void GC_Key(MsgReader reader)
    {
        // The client reports entering a key with CG_Key (13411), and that id is not this reply's
        // id minus one.
        GC_Key_Msg msg = new GC_Key_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SystemGCHandler.GC_Key(msg);
    }
}

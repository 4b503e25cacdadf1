/*
 * Receives role replies from the server. CollectObservers maps each message type, cast to short,
 * to one handler method in this class. Each handler decodes a new message object from the reader
 * and stops if the feedback check reports an error. Otherwise it passes the decoded message to the
 * RoleGCHandler method of the same name. The handlers keep no state of their own, so each call
 * works only on the packet it has just read.
 */
using UnityEngine;

// 角色数据协议
public class RoleGCMessage : GCMessage
{
    // 构造函数
    public RoleGCMessage()
    {
    }

    /// <summary>
    /// Each GCMessageType value is paired with the handler of the same name, thirteen pairs in all.
    /// A new reply needs both an enum entry and a line here before this class will dispatch it. The
    /// short cast holds for ids in this range, such as 13001, which is below 32767.
    /// </summary>
    protected override void CollectObservers()
    {
        Register((short)(GCMessageType.GC_Aync_Request), GC_Aync_Request);
        Register((short)(GCMessageType.GC_Loading_Role), GC_Loading_Role);
        Register((short)(GCMessageType.GC_Update_Role), GC_Update_Role);
        Register((short)(GCMessageType.GC_Update_RoleRes), GC_Update_RoleRes);
        Register((short)(GCMessageType.GC_Update_RoleWar), GC_Update_RoleWar);
        Register((short)(GCMessageType.GC_Enter_Game), GC_Enter_Game);
        Register((short)(GCMessageType.GC_ReFreshname), GC_ReFreshname);
        Register((short)(GCMessageType.GC_Rename), GC_Rename);
        Register((short)(GCMessageType.GC_Role_Bind), GC_Role_Bind);
        Register((short)(GCMessageType.GC_Role_PveHero), GC_Role_PveHero);
        Register((short)(GCMessageType.GC_Role_PvpHero), GC_Role_PvpHero);
        Register((short)(GCMessageType.GC_Change_HeadIcon), GC_Change_HeadIcon);
        Register((short)(GCMessageType.GC_FirstLogin), GC_FirstLogin);
    }

    // (13001)异步请求角色的数据列表
    public void GC_Aync_Request(MsgReader reader)
    {
        // Read has to run before the check because feedback is one of the decoded fields. When
        // ShowGCMessageError returns true the method ends, so RoleGCHandler only receives messages
        // that passed the check.
        GC_Aync_Request_Msg msg = new GC_Aync_Request_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        RoleGCHandler.GC_Aync_Request(msg);
    }

    // (13003)请求加载首次登陆角色数据
    public void GC_Loading_Role(MsgReader reader)
    {
        // This is the reply to CG_Loading_Role. Its id, 13003, is the request id 13002 plus one,
        // and most request/reply pairs in these files follow that pattern.
        GC_Loading_Role_Msg msg = new GC_Loading_Role_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        RoleGCHandler.GC_Loading_Role(msg);
    }

    // (13004)请求更新玩家信息
    public void GC_Update_Role(MsgReader reader)
    {
        // A new message object is created for each packet, so no fields from an earlier update
        // carry over into this one.
        GC_Update_Role_Msg msg = new GC_Update_Role_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        RoleGCHandler.GC_Update_Role(msg);
    }

    // (13005)请求更新玩家资源值(金币，元宝,活力值）
    public void GC_Update_RoleRes(MsgReader reader)
    {
        // If feedback reports an error, RoleGCHandler.GC_Update_RoleRes is not called, and this
        // path applies no resource change for that packet.
        GC_Update_RoleRes_Msg msg = new GC_Update_RoleRes_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        RoleGCHandler.GC_Update_RoleRes(msg);
    }

    // (13006)请求更新玩家战斗力
    public void GC_Update_RoleWar(MsgReader reader)
    {
        GC_Update_RoleWar_Msg msg = new GC_Update_RoleWar_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        RoleGCHandler.GC_Update_RoleWar(msg);
    }

    // (13008)登陆后请求新手提示方案完成
    public void GC_Enter_Game(MsgReader reader)
    {
        // This answers CG_CompleteNewWave (13007 + 1 = 13008), even though the handler name
        // differs from the request name.
        GC_Enter_Game_Msg msg = new GC_Enter_Game_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        RoleGCHandler.GC_Enter_Game(msg);
    }

    // (13010)随机角色名
    public void GC_ReFreshname(MsgReader reader)
    {
        GC_ReFreshname_Msg msg = new GC_ReFreshname_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        RoleGCHandler.GC_ReFreshname(msg);
    }

    // (13012)改名
    public void GC_Rename(MsgReader reader)
    {
        // This is the counterpart of CG_Rename. The name that was sent is only reflected on the
        // client through whatever RoleGCHandler does with this reply.
        GC_Rename_Msg msg = new GC_Rename_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        RoleGCHandler.GC_Rename(msg);
    }

    // (13014)请求绑定账号
    public void GC_Role_Bind(MsgReader reader)
    {
        GC_Role_Bind_Msg msg = new GC_Role_Bind_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        RoleGCHandler.GC_Role_Bind(msg);
    }

    // (13015)请求更新玩家PVE英雄组合属性
    public void GC_Role_PveHero(MsgReader reader)
    {
        // This handler and the PvP handler below follow the same steps, but each decodes its own
        // message type.
        GC_Role_PveHero_Msg msg = new GC_Role_PveHero_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        RoleGCHandler.GC_Role_PveHero(msg);
    }

    // (13016)请求更新玩家PVP英雄组合属性
    public void GC_Role_PvpHero(MsgReader reader)
    {
        GC_Role_PvpHero_Msg msg = new GC_Role_PvpHero_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        RoleGCHandler.GC_Role_PvpHero(msg);
    }

    // (13018)请求更改头像头像
    public void GC_Change_HeadIcon(MsgReader reader)
    {
        GC_Change_HeadIcon_Msg msg = new GC_Change_HeadIcon_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        RoleGCHandler.GC_Change_HeadIcon(msg);
    }

    // (13019)返回是否是首次登陆
    public void GC_FirstLogin(MsgReader reader)
    {
        // Registered last in CollectObservers. Like every handler here, it stops at the feedback
        // check before any first-login handling runs.
        GC_FirstLogin_Msg msg = new GC_FirstLogin_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        RoleGCHandler.GC_FirstLogin(msg);
    }
}

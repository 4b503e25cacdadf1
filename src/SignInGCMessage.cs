/*
 * Registers the two sign-in replies. Each reply is decoded, checked for error feedback and
 * forwarded to SignInGCHandler.
 */
using UnityEngine;

public class SignInGCMessage : GCMessage
{
    // 构造函数
    public SignInGCMessage()
    {
    }

    protected override void CollectObservers()
    {
        Register((short)(GCMessageType.GC_Show_SignIn), GC_Show_SignIn);
        Register((short)(GCMessageType.GC_SignIn), GC_SignIn);
    }

    //返回传记签到面板数据 (13101)
    public void GC_Show_SignIn(MsgReader reader)
    {
        // This is the reply to CG_Show_SignIn (13100 + 1). If the check fails, the panel data is
        // never forwarded.
        GC_Show_SignIn_Msg msg = new GC_Show_SignIn_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SignInGCHandler.GC_Show_SignIn(msg);
    }

    //返回签到 (13103)
    public void GC_SignIn(MsgReader reader)
    {
        GC_SignIn_Msg msg = new GC_SignIn_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SignInGCHandler.GC_SignIn(msg);
    }
}

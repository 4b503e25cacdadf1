/*
 * Receives the four smelter replies. Each reply is decoded into its own message type, returns
 * early on error feedback, and otherwise goes to the SmelterGCHandler method of the same name.
 */
using UnityEngine;

public class SmelterGCMessage : GCMessage
{
    public SmelterGCMessage()
    {
    }

    /// <summary>
    /// Each registered id is the request id plus one. For example, 13200 decompose is answered by
    /// 13201.
    /// </summary>
    protected override void CollectObservers()
    {
        Register((short)(GCMessageType.GC_Smelter_Decompose), GC_Smelter_Decompose);
        Register((short)(GCMessageType.GC_Smelter_Recover), GC_Smelter_Recover);
        Register((short)(GCMessageType.GC_Smelter_Show_Decompose), GC_Smelter_Show_Decompose);
        Register((short)(GCMessageType.GC_Smelter_Show_Recover), GC_Smelter_Show_Recover);
    }

    //返回 分解装备 (13201)
    public void GC_Smelter_Decompose(MsgReader reader)
    {
        GC_Smelter_Decompose_Msg msg = new GC_Smelter_Decompose_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SmelterGCHandler.GC_Smelter_Decompose(msg);
    }

    // 返回 恢复装备 (13203)
    public void GC_Smelter_Recover(MsgReader reader)
    {
        // An error feedback here means SmelterGCHandler.GC_Smelter_Recover is never called for
        // this packet.
        GC_Smelter_Recover_Msg msg = new GC_Smelter_Recover_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SmelterGCHandler.GC_Smelter_Recover(msg);
    }

    // 返回 预览分解装备 (13205)
    public void GC_Smelter_Show_Decompose(MsgReader reader)
    {
        // The preview replies follow the same steps as the real ones but decode different message
        // types.
        GC_Smelter_Show_Decompose_Msg msg = new GC_Smelter_Show_Decompose_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SmelterGCHandler.GC_Smelter_Show_Decompose(msg);
    }

    // 返回 预览恢复装备 (13207)
    public void GC_Smelter_Show_Recover(MsgReader reader)
    {
        GC_Smelter_Show_Recover_Msg msg = new GC_Smelter_Show_Recover_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback)) { return; }

        // 协议 - 相应处理
        SmelterGCHandler.GC_Smelter_Show_Recover(msg);
    }
}

/// <summary>
/// Decodes seven tower replies and forwards each to WarhighestGCHandler. CollectObservers binds
/// 13629, 13630, 13632, 13633, 13639, 13635 and 13637 to the methods below. Every method reads its
/// message and returns early when MUtils.ShowGCMessageError is true for the feedback; otherwise it
/// passes the message on. The class keeps no state of its own.
/// </summary>
public class WarhighestGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // These IDs interleave with those WarhighestCGMessage sends (13628, 13631, 13634, 13636,
        // 13638) and with WarGCMessage's 136xx IDs. Each number appears once across the
        // registration lists shown.
        Register(13629, new GCMessage.SocketCallbackFunc(GC_WarHighest_Enter));
        Register(13630, new GCMessage.SocketCallbackFunc(GC_WarHighest_Update));
        Register(13632, new GCMessage.SocketCallbackFunc(GC_WarHighest_Wave));
        Register(13633, new GCMessage.SocketCallbackFunc(GC_WarHighest_Wave_Update));
        Register(13639, new GCMessage.SocketCallbackFunc(GC_WarHighest_Hero_In));
        Register(13635, new GCMessage.SocketCallbackFunc(GC_WarHighest_Start));
        Register(13637, new GCMessage.SocketCallbackFunc(GC_WarHighest_Rank));
    }

    //进入高塔界面
    public void GC_WarHighest_Enter(MsgReader reader)
    {
        GC_WarHighest_Enter_Msg msg = new GC_WarHighest_Enter_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarhighestGCHandler.GC_WarHighest_Enter(msg);
    }

    //更新所有高塔层信息
    public void GC_WarHighest_Update(MsgReader reader)
    {
        GC_WarHighest_Update_Msg msg = new GC_WarHighest_Update_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarhighestGCHandler.GC_WarHighest_Update(msg);
    }

    //更新单层怪物波数
    public void GC_WarHighest_Wave(MsgReader reader)
    {
        GC_WarHighest_Wave_Msg msg = new GC_WarHighest_Wave_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarhighestGCHandler.GC_WarHighest_Wave(msg);
    }

    //更新单层怪物波数
    public void GC_WarHighest_Wave_Update(MsgReader reader)
    {
        // This method shares its source comment with GC_WarHighest_Wave. It arrives under 13633
        // rather than 13632 and decodes into a different message type, so the two are handled
        // separately.
        GC_WarHighest_Wave_Update_Msg msg = new GC_WarHighest_Wave_Update_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarhighestGCHandler.GC_WarHighest_Wave_Update(msg);
    }

    //战场内英雄突进
    public void GC_WarHighest_Hero_In(MsgReader reader)
    {
        GC_WarHighest_Hero_In_Msg msg = new GC_WarHighest_Hero_In_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarhighestGCHandler.GC_WarHighest_Hero_In(msg);
    }

    //挑战高塔结果
    public void GC_WarHighest_Start(MsgReader reader)
    {
        GC_WarHighest_Start_Msg msg = new GC_WarHighest_Start_Msg();
        msg.Read(reader);
        // Read precedes the feedback check here, as everywhere in this class. A true result leaves
        // WarhighestGCHandler.GC_WarHighest_Start uncalled.
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarhighestGCHandler.GC_WarHighest_Start(msg);

    }

    //高塔排行
    public void GC_WarHighest_Rank(MsgReader reader)
    {
        GC_WarHighest_Rank_Msg msg = new GC_WarHighest_Rank_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarhighestGCHandler.GC_WarHighest_Rank(msg);
    }
}

/// <summary>
/// Decodes five daily-war replies and passes each to WarDailyGCHandler. CollectObservers binds
/// 13701, 13703, 13707, 13709 and 13627 to the methods below. Each method reads the message and
/// stops if MUtils.ShowGCMessageError returns true for its feedback; otherwise it forwards the
/// message. Nothing is stored between replies.
/// </summary>
public class WarDailyGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(13701, new GCMessage.SocketCallbackFunc(GC_WarDaily_ChallengeTimes));
        Register(13703, new GCMessage.SocketCallbackFunc(GC_WarDaily_Challenge));
        Register(13707, new GCMessage.SocketCallbackFunc(GC_WarDaily_Hero_In));
        Register(13709, new GCMessage.SocketCallbackFunc(GC_WarDaily_Show_Hero));
        // 13627 sits next to WarGCMessage's 13626, but it is registered only here and not in
        // WarGCMessage.
        Register(13627, new GCMessage.SocketCallbackFunc(GC_Update_WarDailyPvp));
    }

    public void GC_WarDaily_ChallengeTimes(MsgReader reader)
    {
        GC_WarDaily_ChallengeTimes_Msg msg = new GC_WarDaily_ChallengeTimes_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarDailyGCHandler.GC_WarDaily_ChallengeTimes(msg);
    }

    public void GC_WarDaily_Challenge(MsgReader reader)
    {
        GC_WarDaily_Challenge_Msg msg = new GC_WarDaily_Challenge_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarDailyGCHandler.GC_WarDaily_Challenge(msg);
    }

    public void GC_WarDaily_Hero_In(MsgReader reader)
    {
        GC_WarDaily_Hero_In_Msg msg = new GC_WarDaily_Hero_In_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarDailyGCHandler.GC_WarDaily_Hero_In(msg);
    }

    public void GC_WarDaily_Show_Hero(MsgReader reader)
    {
        GC_WarDaily_Show_Hero_Msg msg = new GC_WarDaily_Show_Hero_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarDailyGCHandler.GC_WarDaily_Show_Hero(msg);
    }

    public void GC_Update_WarDailyPvp(MsgReader reader)
    {
        GC_Update_WarDailyPvp_Msg msg = new GC_Update_WarDailyPvp_Msg();
        msg.Read(reader);
        // As in every method here, Read must come before the feedback check. A true result skips
        // WarDailyGCHandler entirely.
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        WarDailyGCHandler.GC_Update_WarDailyPvp(msg);
    }
}

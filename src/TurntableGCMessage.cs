/// <summary>
/// Decodes the two turntable replies registered under 14214 and 14215. Each goes to
/// TurntableGCHandler unless MUtils.ShowGCMessageError returns true for its feedback.
/// </summary>
public class TurntableGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(14214, new GCMessage.SocketCallbackFunc(GC_Show_TurnTable));
        Register(14215, new GCMessage.SocketCallbackFunc(GC_Play_TurnTable));
    }

    public void GC_Show_TurnTable(MsgReader reader)
    {
        GC_Show_TurnTable_Msg msg = new GC_Show_TurnTable_Msg();
        msg.Read(reader);
        // Read comes first, then the feedback check. A true result ends the call, so the handler
        // is skipped for that reply.
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        TurntableGCHandler.GC_Show_TurnTable(msg);
    }

    public void GC_Play_TurnTable(MsgReader reader)
    {
        GC_Play_TurnTable_Msg msg = new GC_Play_TurnTable_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        TurntableGCHandler.GC_Play_TurnTable(msg);
    }
}

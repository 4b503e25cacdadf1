/// <summary>
/// Routes three broadcast replies to BroadcastGCHandler. Each message is read and forwarded only
/// when MUtils.ShowGCMessageError returns false.
/// </summary>
public class BroadcastGCMessage:GCMessage
{
    protected override void CollectObservers()
    {
        // Ids 10400 and 10401 have no matching request in BroadcastCGMessage. 10403 answers the
        // 10402 system list request, and no reply to 10404 is registered here.
        Register(10400, GC_Get_BroadcastList);
        Register(10401, GC_Get_Broadcast);
        Register(10403, GC_Get_SystemBroadcastList);
    }


    public void GC_Get_BroadcastList(MsgReader reader)
    {
        GC_Get_BroadcastList_Msg resp = new GC_Get_BroadcastList_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            BroadcastGCHandler.GC_Get_BroadcastList(resp);

        }

    }

    /// <summary>
    /// A single broadcast and the broadcast list use separate message types and separate handler
    /// methods.
    /// </summary>
    public void GC_Get_Broadcast(MsgReader reader)
    {
        GC_Get_Broadcast_Msg resp = new GC_Get_Broadcast_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            BroadcastGCHandler.GC_Get_Broadcast(resp);

        }

    }

    public void GC_Get_SystemBroadcastList(MsgReader reader)
    {
        GC_Get_SystemBroadcastList_Msg resp = new GC_Get_SystemBroadcastList_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            BroadcastGCHandler.GC_Get_SystemBroadcastList(resp);

        }
    }
}

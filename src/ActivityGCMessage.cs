/// <summary>
/// Decodes activity replies from the server and passes each one to ActivityGCHandler.
/// CollectObservers maps message ids to the reader methods here. Each reader fills a fresh message
/// object from the MsgReader, checks its feedback with MUtils.ShowGCMessageError, and calls the
/// matching handler only when that check returns false. Exchange requests are the one case with a
/// failure path: a rejected exchange asks the server for the exchange data again.
/// </summary>
public class ActivityGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // Ids 10002, 10006, 10008, 10013 and 10015 are each one above a request id that
        // ActivityCGMessage sends (10001, 10005, 10007, 10012 and 10014). Ids 10000, 10003, 10004,
        // 10009 and 10010 have no request in these files.
        Register(10000, GC_Show_Activity);
        Register(10002, GC_Show_ActivityDetail);
        Register(10003, GC_Show_ExchangeDetail);
        Register(10004, GC_Show_GodGamblingDetail);
        Register(10008, GC_Show_LimitRecruitDetail);
        Register(10009, GC_Update_LimitRecruitRank);
        Register(10010, GC_Update_LimitRecruitGetScore);

        Register(10006, GC_Get_ActivityReward);
        Register(10013, GC_Exchange_Data);
        Register(10015, GC_Request_Exchange);

    }

    /// <summary>
    /// The whole message is read before the feedback check, so the check sees the values that Read
    /// has filled in.
    /// </summary>
    public void GC_Show_Activity(MsgReader reader)
    {
        GC_Show_Activity_Msg resp = new GC_Show_Activity_Msg();
        resp.Read(reader);
        // When the check returns true, the message is dropped: the handler is not called and
        // nothing else happens.
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ActivityGCHandler.GC_Show_Activity(resp);

        }

    }

    public void GC_Show_ActivityDetail(MsgReader reader)
    {
        GC_Show_ActivityDetail_Msg resp = new GC_Show_ActivityDetail_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ActivityGCHandler.GC_Show_ActivityDetail(resp);

        }

    }

    public void GC_Show_ExchangeDetail(MsgReader reader)
    {
        GC_Show_ExchangeDetail_Msg resp = new GC_Show_ExchangeDetail_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ActivityGCHandler.GC_Show_ExchangeDetail(resp);

        }

    }

    public void GC_Show_GodGamblingDetail(MsgReader reader)
    {
        GC_Show_GodGamblingDetail_Msg resp = new GC_Show_GodGamblingDetail_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ActivityGCHandler.GC_Show_GodGamblingDetail(resp);

        }

    }

    public void GC_Show_LimitRecruitDetail(MsgReader reader)
    {
        GC_Show_LimitRecruitDetail_Msg resp = new GC_Show_LimitRecruitDetail_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ActivityGCHandler.GC_Show_LimitRecruitDetail(resp);

        }

    }

    public void GC_Update_LimitRecruitRank(MsgReader reader)
    {
        GC_Update_LimitRecruitRank_Msg resp = new GC_Update_LimitRecruitRank_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ActivityGCHandler.GC_Update_LimitRecruitRank(resp);

        }

    }

    public void GC_Update_LimitRecruitGetScore(MsgReader reader)
    {
        GC_Update_LimitRecruitGetScore_Msg resp = new GC_Update_LimitRecruitGetScore_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ActivityGCHandler.GC_Update_LimitRecruitGetScore(resp);

        }

    }

    public void GC_Get_ActivityReward(MsgReader reader)
    {
        GC_Get_ActivityReward_Msg resp = new GC_Get_ActivityReward_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ActivityGCHandler.GC_Get_ActivityReward(resp);

        }

    }

    public void GC_Exchange_Data(MsgReader reader)
    {
        GC_Exchange_Data_Msg resp = new GC_Exchange_Data_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ActivityGCHandler.GC_Exchange_Data(resp);

        }

    }

    /// <summary>
    /// Unlike the other readers in this class, a failed reply here does not simply end at the
    /// check.
    /// </summary>
    public void GC_Request_Exchange(MsgReader reader)
    {
        GC_Request_Exchange_Msg resp = new GC_Request_Exchange_Msg();
        resp.Read(reader);
        if (MUtils.ShowGCMessageError(resp.feedback) == false)
        {
            ActivityGCHandler.GC_Request_Exchange(resp);

        }
        else
        {
            // A rejected exchange requests the exchange list again through CG_Exchange_Data (id
            // 10012, waiting by default), and its reply arrives at GC_Exchange_Data.
            ActivityCGMessage.CG_Exchange_Data();
        }

    }

}

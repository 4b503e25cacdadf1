/*
 * Dispatches contest packets to ContestGCHandler. CollectObservers maps fourteen ids to handlers.
 * Each handler reads a new _Msg from the MsgReader and forwards it only when
 * MUtils.ShowGCMessageError, given the message's feedback, returns false. Nothing is stored
 * between packets, so the handlers are independent of one another.
 */
using DungeonData_Fields;

public class ContestGCMessage : GCMessage
{
    
    public ContestGCMessage()
    {
    }

    /// <summary>
    /// The registration order is not numeric: 14102 comes before 14101, and 14120 sits between
    /// 14108 and 14111. Look up an id by its value, not by its position in this list.
    /// </summary>
    override protected void CollectObservers()
    {
        // GC_Get_MainContestInfo is registered at 14102, while CG_Get_MainContestInfo sends 14100.
        Register(14102, GC_Get_MainContestInfo);
        Register(14101, GC_Get_HistroyHigh);
        Register(14105, GC_Get_Eliminate);
        Register(14106, GC_Get_Audition);
        Register(14108, GC_ContestSignup);
        // The betting handler is registered at 14120, while CG_Contest_Betting sends 14109.
        Register(14120, GC_Contest_Betting);
        Register(14111, GC_Get_SignupRoleList);
        Register(14113, GC_Get_SelfScheduleInfo);
        Register(14115, GC_Update_SelfHeroList);
        Register(14117, GC_Get_LastContest);
        Register(14119, GC_Get_SelfContest);
        Register(14122, GC_Get_ContestStatus);
        Register(14124, GC_Get_ContestReward);
        Register(14104, GC_Get_ContestOpen);
    }

    /// <summary>
    /// Same flow as every handler here: construct, Read, check feedback, forward. Each step uses
    /// the result of the step before it.
    /// </summary>
    public void GC_Get_MainContestInfo(MsgReader reader)
    {
        GC_Get_MainContestInfo_Msg msg = new GC_Get_MainContestInfo_Msg();
        msg.Read(reader);
        // A true result from the check ends the call, so ContestGCHandler only receives messages
        // the check lets through.
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ContestGCHandler.GC_Get_MainContestInfo(msg);
        }
    }

    public void GC_Get_HistroyHigh(MsgReader reader)
    {
        GC_Get_HistroyHigh_Msg msg = new GC_Get_HistroyHigh_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ContestGCHandler.GC_Get_HistroyHigh(msg);
        }
    }

    public void GC_Get_Eliminate(MsgReader reader)
    {
        GC_Get_Eliminate_Msg msg = new GC_Get_Eliminate_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ContestGCHandler.GC_Get_Eliminate(msg);
        }
    }

    public void GC_Get_Audition(MsgReader reader)
    {
        GC_Get_Audition_Msg msg = new GC_Get_Audition_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ContestGCHandler.GC_Get_Audition(msg);
        }
    }

    /// <summary>
    /// The signup handler at 14108 is one above the 14107 that CG_ContestSignup sends. The method,
    /// the message type and the handler call all share the name GC_ContestSignup.
    /// </summary>
    public void GC_ContestSignup(MsgReader reader)
    {
        GC_ContestSignup_Msg msg = new GC_ContestSignup_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ContestGCHandler.GC_ContestSignup(msg);
        }
    }

    public void GC_Contest_Betting(MsgReader reader)
    {
        GC_Contest_Betting_Msg msg = new GC_Contest_Betting_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ContestGCHandler.GC_Contest_Betting(msg);
        }
    }

    public void GC_Get_SignupRoleList(MsgReader reader)
    {
        GC_Get_SignupRoleList_Msg msg = new GC_Get_SignupRoleList_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ContestGCHandler.GC_Get_SignupRoleList(msg);
        }
    }

    public void GC_Get_SelfScheduleInfo(MsgReader reader)
    {
        GC_Get_SelfScheduleInfo_Msg msg = new GC_Get_SelfScheduleInfo_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ContestGCHandler.GC_Get_SelfScheduleInfo(msg);
        }
    }

    public void GC_Update_SelfHeroList(MsgReader reader)
    {
        GC_Update_SelfHeroList_Msg msg = new GC_Update_SelfHeroList_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ContestGCHandler.GC_Update_SelfHeroList(msg);
        }
    }

    public void GC_Get_LastContest(MsgReader reader)
    {
        GC_Get_LastContest_Msg msg = new GC_Get_LastContest_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ContestGCHandler.GC_Get_LastContest(msg);
        }
    }

    public void GC_Get_SelfContest(MsgReader reader)
    {
        GC_Get_SelfContest_Msg msg = new GC_Get_SelfContest_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ContestGCHandler.GC_Get_SelfContest(msg);
        }
    }

    public void GC_Get_ContestStatus(MsgReader reader)
    {
        GC_Get_ContestStatus_Msg msg = new GC_Get_ContestStatus_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ContestGCHandler.GC_Get_ContestStatus(msg);
        }
    }

    public void GC_Get_ContestReward(MsgReader reader)
    {
        GC_Get_ContestReward_Msg msg = new GC_Get_ContestReward_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ContestGCHandler.GC_Get_ContestReward(msg);
        }
    }

    /// <summary>
    /// Registered last, at 14104, which is one above the 14103 that CG_Get_ContestOpen sends.
    /// Exceptions from Read or from the handler are not caught here.
    /// </summary>
    public void GC_Get_ContestOpen(MsgReader reader)
    {
        GC_Get_ContestOpen_Msg msg = new GC_Get_ContestOpen_Msg();
        msg.Read(reader);
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            ContestGCHandler.GC_Get_ContestOpen(msg);
        }
    }

}

/// <summary>
/// Decodes task replies from the server and hands each one to TaskGCHandler. CollectObservers binds
/// seven message IDs to the seven public methods below. Every method builds its message object,
/// calls Read on the incoming reader and checks the decoded feedback with
/// MUtils.ShowGCMessageError. When that call returns true the method returns early. Otherwise the
/// message goes to the TaskGCHandler method of the same name. The class keeps no state between
/// replies.
/// </summary>
public class TaskGCMessage : GCMessage
{
    /// <summary>
    /// A callback is tied to incoming traffic only through a Register call here. Adding a reply
    /// means pairing its ID with a method that takes a MsgReader.
    /// </summary>
    protected override void CollectObservers()
    {
        //所有任务列表
        Register(13500, new GCMessage.SocketCallbackFunc(GC_Task_AllTaskList));
        Register(13503, new GCMessage.SocketCallbackFunc(GC_Task_RewardList));
        //日常任务列表
        Register(13504, new GCMessage.SocketCallbackFunc(GC_DailyTask_List));
        //更新每日任务活跃度
        Register(13505, new GCMessage.SocketCallbackFunc(GC_DailyTask_Integration));
        //更新日常任务
        Register(13506, new GCMessage.SocketCallbackFunc(GC_DailyTask_Info));
        //日常任务领取奖励
        Register(13508, new GCMessage.SocketCallbackFunc(GC_TaskDaily_Reward));
        //每日任务活跃度领取
        Register(13510, new GCMessage.SocketCallbackFunc(GC_TaskDaily_IntegrationReward));

    }

    #region 新任务系统

    //所有任务列表
    public void GC_Task_AllTaskList(MsgReader reader)
    {
        GC_Task_AllTaskList_Msg msg = new GC_Task_AllTaskList_Msg();
        // Read runs before the feedback check, so the check sees what was decoded from this reply.
        // Swapping the two would test the object before anything was read into it.
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        TaskGCHandler.GC_Task_AllTaskList(msg);
    }
    public void GC_Task_RewardList(MsgReader reader)
    {
        GC_Task_RewardList_Msg msg = new GC_Task_RewardList_Msg();
        msg.Read(reader);
        // 13503 is the only ID here without a source comment, but it follows the same guard:
        // TaskGCHandler.GC_Task_RewardList runs only when ShowGCMessageError returns false.
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        TaskGCHandler.GC_Task_RewardList(msg);
    }
    //日常任务列表
    public void GC_DailyTask_List(MsgReader reader)
    {
        GC_DailyTask_List_Msg msg = new GC_DailyTask_List_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        TaskGCHandler.GC_DailyTask_List(msg);
    }
    //更新每日任务活跃度
    public void GC_DailyTask_Integration(MsgReader reader)
    {
        GC_DailyTask_Integration_Msg msg = new GC_DailyTask_Integration_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        TaskGCHandler.GC_DailyTask_Integration(msg);
    }
    //更新日常任务
    public void GC_DailyTask_Info(MsgReader reader)
    {
        GC_DailyTask_Info_Msg msg = new GC_DailyTask_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        TaskGCHandler.GC_DailyTask_Info(msg);
    }
    //日常任务领取奖励
    public void GC_TaskDaily_Reward(MsgReader reader)
    {
        GC_TaskDaily_Reward_Msg msg = new GC_TaskDaily_Reward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        TaskGCHandler.GC_TaskDaily_Reward(msg);
    }
    //每日任务活跃度领取
    public void GC_TaskDaily_IntegrationReward(MsgReader reader)
    {
        GC_TaskDaily_IntegrationReward_Msg msg = new GC_TaskDaily_IntegrationReward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback))
        {
            return;
        }
        TaskGCHandler.GC_TaskDaily_IntegrationReward(msg);
    }
    #endregion

}

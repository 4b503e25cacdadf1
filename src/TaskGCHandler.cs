/// <summary>
/// Routes task messages. The full task list goes to TaskDataCenter with a red-point refresh, daily
/// lists, activity and info go to DailyTaskDatacenter, and reward replies go to DynamicDataCenter.
/// The task reward-list reply is ignored.
/// </summary>
public class TaskGCHandler
{
	public static void GC_Task_AllTaskList( GC_Task_AllTaskList_Msg msg )
	{
		TaskDataCenter.SetTaskList( msg.taskInfos_DatasList );
        RedPointManager.GetInstance().TaskCanFinish();
	}

	public static void GC_Task_RewardList( GC_Task_RewardList_Msg msg )
	{

	}

	public static void GC_DailyTask_List( GC_DailyTask_List_Msg msg )
	{
		DailyTaskDatacenter.ReciveDailyTaskList( msg );
	}

	public static void GC_DailyTask_Integration( GC_DailyTask_Integration_Msg msg )
	{
		DailyTaskDatacenter.DailyTaskIntegration( msg );
	}

	public static void GC_DailyTask_Info( GC_DailyTask_Info_Msg msg )
	{
		DailyTaskDatacenter.UpdateDailyTaskInfo( msg );
	}

	public static void GC_TaskDaily_Reward( GC_TaskDaily_Reward_Msg msg )	//领取单个任务奖励
	{
		// A pending claimed task is marked gained (isgain 1) and cleared, so a second reply finds
		// null and only posts the message.
		if(DailyTaskDatacenter.curRewardTask != null)
		{
			DailyTaskDatacenter.curRewardTask.taskDailyData.isgain = 1;
			DailyTaskDatacenter.curRewardTask = null;
		}
		DynamicDataCenter.ReceiveData(EmDataType.DailyTaskReward,new object[]{msg});
	}

	public static void GC_TaskDaily_IntegrationReward( GC_TaskDaily_IntegrationReward_Msg msg )	//领取活跃度奖励
	{
		DynamicDataCenter.ReceiveData(EmDataType.DailyTaskIntegrationReward,new object[]{msg});
	}
}

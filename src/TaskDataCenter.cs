/*
 * Keeps the player's tasks from the server in two static views: _humanTasks by taskId, and
 * _taskDatasDictionary grouped by taskState and then taskId. SetTaskList replaces both, rebuilds
 * the grouping through RefreshTaskMap and AddToDictionary without per-task events, and then
 * notifies DynamicDataCenter. The getters hand out the stored dictionaries, and RemoveAllDatas
 * empties both views.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TaskDataCenter{
	
	private static Dictionary<int, TaskInfoData> _humanTasks = new Dictionary<int, TaskInfoData>();
	
	private static Dictionary<int, Dictionary<int, TaskInfoData>> _taskDatasDictionary = new Dictionary<int,Dictionary<int, TaskInfoData>>();

	public static int upId = 0;
	
	// set taskState template;
	public static void SetTaskList(List<TaskInfoData> taskInfos){
		
		_humanTasks.Clear();
		_taskDatasDictionary.Clear();
		foreach(TaskInfoData data in taskInfos){
			// Add throws if taskInfos holds the same taskId twice, which leaves the maps partly
			// filled.
			_humanTasks.Add(data.taskId, data);
		}

		RefreshTaskMap(_humanTasks);

        //通知数据全刷新
        DynamicDataCenter.ReceiveSubData(EmDataType.PLAYER_ALL_TASK);
    }
	
	// refresh tasks;
	private static void AddToDictionary(int taskState, TaskInfoData taskData, bool bUpdate){
		Dictionary<int, TaskInfoData> dict = null;
		if(_taskDatasDictionary.ContainsKey(taskState)){
			dict = _taskDatasDictionary[taskState];
		}else{
			dict = new Dictionary<int, TaskInfoData>();
			_taskDatasDictionary.Add(taskState, dict);
		}

        // Events go out only when bUpdate is true. RefreshTaskMap passes false, so a full refresh
        // sends just OnTaskDataReceive.
        if(bUpdate)
        {
            switch (taskState)
            {
                case 2://可接取的任务
                    EventSender.SendEvent(EventTypeDefine.ReciveTask,taskData.taskId);
                    break;
                case 3://已经接取的任务
                    TaskTemplateVO taskVO = StaticDataCenter.GetTaskTemplateVO(taskData.taskId);
                    // For state 3, ReciveTask is sent only when the template exists, its
                    // conditions is neither 15 nor 6, and the task is not the one handled by the
                    // previous update call. CanComleteTask is sent in every case.
                    if (taskVO != null && taskVO.conditions != 15 && taskVO.conditions != 6 && upId != taskData.taskId)
                    {
                        EventSender.SendEvent(EventTypeDefine.ReciveTask, taskData.taskId);
                    }
                    EventSender.SendEvent(EventTypeDefine.CanComleteTask,taskData.taskId);
                    break;
                case 4://已经完成的任务
                    EventSender.SendEvent(EventTypeDefine.CompleteTask, taskData.taskId);
                    break;
            }
            // upId holds the last task passed with bUpdate. For example, a task sent first as
            // state 2 and then as state 3 gets ReciveTask only once.
            upId = taskData.taskId;
        }

        // A task already stored under this state is replaced by the new data and logged.
        if (dict.ContainsKey(taskData.taskId))
        {
			TDDebug.LogTask("!!!!!!!!!! ERROR !!!!!! TaskData have a same key "+taskData.taskId);
			dict[taskData.taskId]=taskData;
		}else{
			dict.Add(taskData.taskId, taskData);
		}
	}
	
	//从字典里取得需要的任务列表;
	private static void RefreshTaskMap(Dictionary<int, TaskInfoData> p_humanTasks){
		foreach(TaskInfoData data in p_humanTasks.Values){
			AddToDictionary(data.taskState, data, false);
		}
		EventSender.SendEvent(EventTypeDefine.OnTaskDataReceive, 0);
	}
	
	//获取某一个状态的列表;
	public static Dictionary<int, TaskInfoData> GetOneStateList(int p_taskState){
		// Returns null, not an empty dictionary, for a state that no task has had since the last
		// clear.
		if(_taskDatasDictionary.ContainsKey(p_taskState)){
			return _taskDatasDictionary[p_taskState];
		}
		return null;
	}
	
	public static Dictionary<int, TaskInfoData> GetAllTasks(){
		// Returns the live dictionary, so callers see later changes, and any edits they make
		// change the store.
		return _humanTasks;
	}
	/**
	* 获取完整信息列表，已经排好序.
	* */
	public static List<UITaskInfoData> GetAllTaskList(){
		List<UITaskInfoData> returnList = new List<UITaskInfoData>();
		// Tasks without a template are left out. The sort uses UITaskInfoData's own ordering.
		if(_humanTasks != null){
			foreach(TaskInfoData taskData in _humanTasks.Values){
				if(taskData != null) {
					int taskId = taskData.taskId;
					TaskTemplateVO templeta = StaticDataCenter.GetTaskTemplateVO(taskId);
					if(templeta != null) {
						UITaskInfoData data = new UITaskInfoData();
						data.serverData = taskData;
						data.templetaData = templeta;
						returnList.Add(data);
					}
				}
			}
		}
		returnList.Sort();
		return returnList;
    }
	
	public static void RemoveAllDatas()
	{
		_humanTasks.Clear();
		_taskDatasDictionary.Clear();
        //删除任务信息
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.PLAYER_ALL_TASK);
	}
}

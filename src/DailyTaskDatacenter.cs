/*
 * Holds the static daily-task state: one DailyTaskData per template, the claimed chest ids and the
 * current point total. A list message rebuilds the tasks from templates and overlays the sent
 * progress, a single-task message patches one entry, and an integration message replaces points
 * and claimed ids. Each path notifies DynamicDataCenter and refreshes the red point, and chest
 * status is derived on demand from points and claimed ids.
 */
using UnityEngine;
using System.Collections.Generic;

public class DailyTaskDatacenter : MonoBehaviour
{

    /// <summary>
    ///所有的任务数据
    /// </summary>
    static List<DailyTaskData> dailyTaskDataList = new List<DailyTaskData>();

    /// <summary>
    /// 已经领取的boxId
    /// </summary>
    public static List<int> boxList = new List<int>();

    /// <summary>
    /// 当前的积分
    /// </summary>
    public static int integral = 0;

    /// <summary>
    /// Set by UIDailyTaskItem.OnRewardClick to the task whose reward was requested, and cleared by
    /// RemoveAllData.
    /// </summary>
    public static DailyTaskData curRewardTask = null;

    /// <summary>
    /// Rebuilds the list from the template table. Each task gets a fresh TaskDailyData carrying
    /// only the template id, so progress from earlier messages is dropped.
    /// </summary>
    public static void Init ()
    {
        dailyTaskDataList.Clear();
        foreach (dailytaskTemplateVO tempData in dailytaskTemplateVODataCenter.instance.array)
        {
            DailyTaskData taskData = new DailyTaskData();
            taskData.tmpl = tempData;
            TaskDailyData baseData = new TaskDailyData();
            baseData.taskId = tempData.id;
            taskData.taskDailyData = baseData;
            dailyTaskDataList.Add(taskData);
        }
    }



    public static void ReciveDailyTaskList(GC_DailyTask_List_Msg msg)
    {
        // Tasks missing from the message keep the fresh state Init gave them.
        Init();
        foreach (TaskDailyData data in msg.taskDailys_DatasList)
        {
            foreach (DailyTaskData tmpData in dailyTaskDataList)
            {
                if (data.taskId == tmpData.tmpl.id)
                {
                    CopyTaskData(tmpData.taskDailyData, data);
                    break;
                }
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.DailyTaskList, msg);

        // This also sends the DailyTaskIntegral notification and its own red-point refresh, so one
        // list message refreshes the red point twice.
        DailyTaskIntegration(msg);

        RedPointManager.GetInstance().DailyTaskCanDo();
    }


    public static void DailyTaskIntegration(GC_DailyTask_List_Msg msg)
    {
        integral = msg.integral;
        boxList.Clear();
        char[] sep = new char[] { ','};
        // Empty pieces are dropped and entries that parse to 0 are skipped, e.g. ",3,,0,5" gives
        // [3, 5].
        string[] boxArray = msg.boxids.Split(sep, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string boxStr in boxArray)
        {
            int id = MUtils.PraseInt(boxStr, 0);
            if (id == 0)
            {
                continue;
            }
            boxList.Add(id);
        }
        DynamicDataCenter.ReceiveData(EmDataType.DailyTaskIntegral, msg);
        RedPointManager.GetInstance().DailyTaskCanDo();
    }


    public static void DailyTaskIntegration(GC_DailyTask_Integration_Msg msg)
    {
        integral = msg.integral;
        boxList.Clear();
        // Same parsing as the list-message overload, but empty pieces are skipped inside the loop
        // instead of by the split option.
        string[] boxArray = msg.boxids.Split(',');
        foreach (string boxStr in boxArray)
        {
            if (string.IsNullOrEmpty(boxStr))
            {
                continue;
            }
            int id = MUtils.PraseInt(boxStr, 0);
            if (id == 0)
            {
                continue;
            }
            boxList.Add(id);
        }

        DynamicDataCenter.ReceiveData(EmDataType.DailyTaskIntegral, msg);
        RedPointManager.GetInstance().DailyTaskCanDo();
    }

    public static void UpdateDailyTaskInfo(GC_DailyTask_Info_Msg msg)
    {
        // Progress is written only when feedback is 1000; the notification and red-point refresh
        // run either way.
        if (msg.feedback == 1000)
        {
            foreach (DailyTaskData tmpData in dailyTaskDataList)
            {
                if (tmpData.taskDailyData.taskId == msg.taskId)
                {
                    CopyTaskData(tmpData.taskDailyData, msg);
                }
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.DailyTaskUpdate, msg);
        RedPointManager.GetInstance().DailyTaskCanDo();
    }





    /// <summary>
    /// Writes isgain and count from the second argument into the first, and only when both carry
    /// the same taskId.
    /// </summary>
    static void CopyTaskData(TaskDailyData source, TaskDailyData des)
    {
        if (source.taskId == des.taskId)
        {
            source.isgain = des.isgain;
            source.count = des.count;
        }
    }

    static void CopyTaskData(TaskDailyData source, GC_DailyTask_Info_Msg des)
    {
        if (source.taskId == des.taskId)
        {
            source.isgain = des.isgain;
            source.count = des.count;
        }
    }


    /// <summary>
    /// Sorts the shared list in place by DailyTaskData.CompareTo and returns that same list, so
    /// callers see and affect the stored tasks.
    /// </summary>
    public static List<DailyTaskData> GetDailyTaskList()
    {
        dailyTaskDataList.Sort();
        return dailyTaskDataList;
    }


    /// <summary>
    /// A chest whose id is in boxList is Opened. Otherwise it is CanOpen once integral reaches the
    /// template's code (integral 60 against code 50) and close below it (against code 80).
    /// </summary>
    public static BoxStaus GetBoxStatus(int boxId)
    {
        dailychestTemplateVO tmpl = dailychestTemplateVODataCenter.GetTemplateVO(boxId);
        BoxStaus status = BoxStaus.none;
        List<int> openedBoxList = boxList;
        if (openedBoxList.Contains(tmpl.id))
        {
            status = BoxStaus.Opened;
        }
        else if (integral >= tmpl.code)
        {
            status = BoxStaus.CanOpen;
        }
        else
        {
            status = BoxStaus.close;
        }

        return status;
    }

    /// <summary>
    /// After this the task list stays empty until Init or ReciveDailyTaskList runs again.
    /// </summary>
    public static void RemoveAllData()
    {
        dailyTaskDataList.Clear();
        boxList.Clear();
        curRewardTask = null;
        integral = 0;
    }

}

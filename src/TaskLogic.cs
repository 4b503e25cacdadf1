/*
 * Routes task data and task clicks on the main city screen through one lazily created shared
 * instance. RequestTaskData registers UpdateAllTask as the callback for all-task data, and that
 * callback refreshes the task panel only while it is active. RemoveTaskData unregisters the
 * callback and drops the cached panel. GoTrace turns a clicked task into a panel or scene opening,
 * and GetTaskAwardList collects a template's reward slots.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.GlobeDefine;
using com.net.MsgType;

#region Logic data
//任务逻辑类
public class TaskLogic
{
    /// <summary>
    /// Set only by GetInstance; UpdateAllTask reads this rather than this, so GetInstance must have
    /// run before that callback fires.
    /// </summary>
    private static TaskLogic _instance;

    private TaskLogic()
    {
    }
	//任务界面
	public static UITaskPanel taskPanel = null;
	/// <summary>
	/// The panel lookup runs only while the static cache is null, so it happens again only after
	/// RemoveTaskData clears it.
	/// </summary>
	UITaskPanel GetPanel()
	{
		//若未存在 则添加
		if (null == taskPanel)
		{
			taskPanel = UIPanelManagerMainCity.GetInstance().GetPanelCtrl<UITaskPanel>("TaskPanel");
		}
		return taskPanel;
	}

    //请求任务数据
    public void RequestTaskData()
    {
        DynamicDataCenter.RequestData(EmDataType.PLAYER_ALL_TASK, this.UpdateAllTask, true);
    }

    //移除任务数据
    public void RemoveTaskData()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_ALL_TASK, this.UpdateAllTask);
        // Clearing the cache makes the next GetPanel fetch the panel afresh.
        taskPanel = null;
    }

    //请求接收回调
    public void UpdateAllTask(params object[] objs)
    {
        TDDebug.LogTask("ReceiveTaskInfo");
        if (null != _instance.GetPanel() && _instance.GetPanel().isUIActive)
        {
            _instance.GetPanel().ShowTaskList(TaskDataCenter.GetAllTaskList());
        }
    }

    public static TaskLogic GetInstance()
    {
        if (_instance == null)
        {
            _instance = new TaskLogic();
        }
        return _instance;
    }
	//根据点击的任务按钮进行跳转
	//当类型为副本关卡的时候根据配置的关卡 进行处理
	public void GoTrace(UITaskInfoData taskData)
	{
		if (taskData == null)
		{
			return;
		}
		//服务器的数据和模版数据都不能为null
		if (taskData.serverData != null && taskData.templetaData != null)
		{
			//模版id
			int goToID = taskData.templetaData.gotoID;
			//获取跳转模版数据
			var tempVo = StaticDataCenter.GetGoToTemplateVO(goToID);
			if (tempVo != null)
			{
				// InterfaceID holds a panel name and an optional number, e.g. "X,5" gives panel X
				// and value 5; a second part that doesn't parse leaves value 0, since TryParse
				// zeroes its out argument on failure.
				string[] parms = tempVo.InterfaceID.Split(',');
				string panelName = parms[0];
				int value = -1;
				//若存在值 则获取值
				if (parms.Length > 1)
				{
					int.TryParse(parms[1], out value);
				}
				//打开界面类型为副本界面
				if ("FbLevelUIPanel" == panelName)
				{
					//副本关卡采用直接获取静态的数据中心
					if (taskData.templetaData.conditions == (int)TaskConditions.FULL_NORMAL_BATTLE_COPY||
						taskData.templetaData.conditions== (int)TaskConditions.FIRST_NORMAL_BATTLE_COPY)
					{
						// The task's condition value is used as the battle template id; without a
						// template the panel opens with no wave.
						BattleNormalSetVO tempVO= StaticDataCenter.GetBattleNormalTemplate(taskData.templetaData.value);
						if (tempVO != null)
						{
							//如果为精英关卡,则需要判断是否开启精英
							if(tempVO.isXtreme== 3)
							{
								// Elite levels (isXtreme 3) open only if this function check
								// passes; otherwise the click does nothing.
								if (RoleDataCenter.CheckFunctionOpenStateAndShowInfo(EmFunctionID.JingYingFuBen))
								UIPanelManagerMainCity.GetInstance().OpenPanel(panelName, tempVO.waveID, tempVO.waveID);
								else
								{
								return;
								}
							}
							else
							{
							UIPanelManagerMainCity.GetInstance().OpenPanel(panelName, tempVO.waveID, tempVO.waveID);
							}
						}
						else
						{
							UIPanelManagerMainCity.GetInstance().OpenPanel(panelName);
						}	
						// Returning here keeps battle-copy tasks out of the generic handling
						// below; other conditions for this panel fall through to it.
						return;
					}
				}

                //无尽之塔 竞技场 饰品探宝 都需要打开场景
                if (panelName == "InfiniteTowerPanel")
                {
                    // These three panels start their scenes instead of opening a panel, so any
                    // parsed value is ignored.
                    Main.StartTowerScene();
                }
                else if (panelName == "ArenaPanel")
                {
                    Main.StartArenaScene();
                }
                else if (panelName == "OrnamentPickPanel")
                {
                    Main.StartOrnamentScene(false, false);
                }
                //如果存在值 需要传入相应的参数
                else if (-1 != value)
					UIPanelManagerMainCity.GetInstance().OpenPanel(panelName, value, value);
				else
					UIPanelManagerMainCity.GetInstance().OpenPanel(panelName);

			}
		}
	}

    /// <summary>
    /// 获取任务奖励列表
    /// </summary>
    public static List<RewardData> GetTaskAwardList(TaskTemplateVO tempData)
    {
        List<RewardData> tempList = new List<RewardData>();
        // Each slot with a type above zero is added in slot order, e.g. types 2, 0, 1 give two
        // entries.
        if (tempData.rewardType1 > 0)
        {
            RewardData rd = new RewardData();
            rd.rewardKind = tempData.rewardType1;
            rd.rewardId = tempData.rewardID1;
            rd.rewardCount = tempData.reward1;
            tempList.Add(rd);
        }
        if (tempData.rewardType2 > 0)
        {
            RewardData rd = new RewardData();
            rd.rewardKind = tempData.rewardType2;
            rd.rewardId = tempData.rewardID2;
            rd.rewardCount = tempData.reward2;
            tempList.Add(rd);
        }
        if (tempData.rewardType3 > 0)
        {
            RewardData rd = new RewardData();
            rd.rewardKind = tempData.rewardType3;
            rd.rewardId = tempData.rewardID3;
            rd.rewardCount = tempData.reward3;
            tempList.Add(rd);
        }
        return tempList;
    }
}

#endregion

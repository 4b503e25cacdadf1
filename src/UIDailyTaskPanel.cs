/*
 * Shows the daily task list, the points total with its progress bar, and four points chest boxes.
 * Opening hides the guide arrow and registers refresh callbacks for four DynamicDataCenter data
 * types, and closing removes the same pairs. A list refresh sorts the tasks, fills the grid and
 * pins the guide arrow to the first item's deliver button. A chest click builds that chest's
 * rewards and opens a separate award panel whose confirm sends the reward request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// DailytaskPanel
/// </summary>
public class UIDailyTaskPanel : UIPanelCtrlBase
{
    #region properties
    private const int BoxNum = 4;

    public UISuperGrid superGrid;           //任务列表GRID
    public GameObject itemPerfab;           //GRID物体
    public UILabel integralLabel;           //当前积分数量标签
    public UISlider progressSlider;         //进度条

    public List<UIDailyTaskBox> taskBoxList;    //积累宝箱列表

    public CommonRewardPanel boxRewardPanel;    //积分宝箱奖励道具面板
    public UIButton boxRewardConfirmButton;     //积分宝箱奖励道具面板确认按钮

    public GuideMountPointCtrl guideMountPoint;

    private UIDailyTaskBox curBox = null;

    #endregion

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // 关闭新手指引箭头
        guideMountPoint.gameObject.SetActive(false);

        // Three task data types share RefreshTaskList and the points type uses RefreshIntegral;
        // each pair needs a matching RemoveCallBack in _OnClose.
        DynamicDataCenter.RequestData(EmDataType.DailyTaskList, RefreshTaskList, true);
        DynamicDataCenter.RequestData(EmDataType.DailyTaskUpdate, RefreshTaskList, true);
        DynamicDataCenter.RequestData(EmDataType.DailyTaskReward, RefreshTaskList, true);
        DynamicDataCenter.RequestData(EmDataType.DailyTaskIntegral, RefreshIntegral, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.DailyTaskList, RefreshTaskList);
        DynamicDataCenter.RemoveCallBack(EmDataType.DailyTaskUpdate, RefreshTaskList);
        DynamicDataCenter.RemoveCallBack(EmDataType.DailyTaskReward, RefreshTaskList);
        DynamicDataCenter.RemoveCallBack(EmDataType.DailyTaskIntegral, RefreshIntegral);
    }

    /// <summary>
    /// 重新加载刷新每日任务列表
    /// </summary>
    /// <param name="paras"></param>
    private void RefreshTaskList(params object[] paras)
    {
        List<DailyTaskData> list = DailyTaskDatacenter.GetDailyTaskList();
        // Sorts the returned list in place with DailyTaskData's default comparison before it
        // reaches the grid.
        list.Sort();
        RefreshGrid(list);
    }

    private void RefreshIntegral(params object[] paras)
    {
        integralLabel.text = DailyTaskDatacenter.integral.ToString();
        // The fourth chest's code is the points ceiling; e.g. 60 points against a code of 120 sets
        // the slider to 0.5.
        int max = dailychestTemplateVODataCenter.GetTemplateVO(BoxNum).code; //最大积分
        progressSlider.value = (float)(DailyTaskDatacenter.integral) / (float)(max);
        RefreshTaskBoxs();
    }

    public void RefreshTaskBoxs()
    {
        // Chest template ids 1 to 4 map to taskBoxList indices 0 to 3, so the list needs at least
        // four entries.
        for (int i = 0; i < BoxNum; i++)
        {
            dailychestTemplateVO tmplData = dailychestTemplateVODataCenter.GetTemplateVO(i + 1);
            taskBoxList[i].SetInfo(tmplData, this);
        }
    }

    public void RefreshGrid(List<DailyTaskData> list)
    {
        // An empty or null list clears the grid and leaves the guide arrow in its current state.
        if (null == list || list.Count == 0)
        {
            superGrid.ClearObjList();
            return;
        }
        superGrid.SetInfoList<DailyTaskData>(list, itemPerfab, false, false);
        // Moves the guide arrow onto the first grid item's deliver button and shows it.
        GameObject itemObj = superGrid.itemObjList[0];
        UIDailyTaskItem item = itemObj.GetComponent<UIDailyTaskItem>();
        guideMountPoint.bindOjbect = item.deliverBtn;
        guideMountPoint.transform.position  = guideMountPoint.bindOjbect.transform.position;
        guideMountPoint.gameObject.SetActive(true);
    }

    /// <summary>
    /// 显示积分宝箱奖励, 由DailyTaskBox.OnClick() 调用
    /// </summary>
    public void ShowBoxRewardPanel(UIDailyTaskBox box)
    {
        if (null == box || null == box.tmplData)
        {
            return;
        }

        curBox = box;

        dailychestTemplateVO tmplData = box.tmplData;
        List<RewardData> rewardList = new List<RewardData>();

        // Each of the four reward slots is added only when its type is above 0, so the list holds
        // between 0 and 4 rewards.
        if(tmplData.type1 > 0)
        {
            RewardData reward = new RewardData();
            reward.rewardKind = tmplData.type1;
            reward.rewardId = tmplData.id1;
            reward.rewardCount = tmplData.num1;
            rewardList.Add(reward);
        }

        if(tmplData.type2 > 0)
        {
            RewardData reward = new RewardData();
            reward.rewardKind = tmplData.type2;
            reward.rewardId = tmplData.id2;
            reward.rewardCount = tmplData.num2;
            rewardList.Add(reward);
        }

        if(tmplData.type3 > 0)
        {
            RewardData reward = new RewardData();
            reward.rewardKind = tmplData.type3;
            reward.rewardId = tmplData.id3;
            reward.rewardCount = tmplData.num3;
            rewardList.Add(reward);
        }

        if(tmplData.type4 > 0)
        {
            RewardData reward = new RewardData();
            reward.rewardKind = tmplData.type4;
            reward.rewardId = tmplData.id4;
            reward.rewardCount = tmplData.num4;
            rewardList.Add(reward);
        }

        UIDailyTaskBoxAwardPanel panel = UIPanelManagerMainCity.GetInstance().OpenPanel("DailyTaskBoxAwardPanel", new object[0]) as UIDailyTaskBoxAwardPanel;
        // The confirm callback reads curBox when it runs and sends the reward request for that
        // chest's template id.
        panel.SetInfo(rewardList, box.status, delegate
        {
            TaskCGMessage.CG_TaskDaily_IntegrationReward(curBox.tmplData.id, true);
        });
    }

    /// <summary>
    /// boxRewardPanel 的关闭回调函数
    /// </summary>
    public void OnBoxRewardPanelClose()
    {
        boxRewardPanel.gameObject.SetActive(false);

        // Only a chest whose status is CanOpen sends the reward request, and curBox is cleared
        // only in that case.
        if(null != curBox && BoxStaus.CanOpen == curBox.status)
        {
            TaskCGMessage.CG_TaskDaily_IntegrationReward(curBox.tmplData.id, true);
            curBox = null;
        }
    }
}

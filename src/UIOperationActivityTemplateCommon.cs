/*
 * Shows a common activity's conditions as a sorted grid with a countdown to the activity's end.
 * Each condition bean is wrapped in an OperationCondition together with the activity list data, so
 * each grid row has both the item id and the activity id when claiming. OperationCondition orders
 * rows by reward state, with state 1 first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OperationCondition : IComparable
{
    public ActivityItemBean activityItemBean;
    public ActivityList activityList;

    public int CompareTo(object obj)
    {
        OperationCondition right = obj as OperationCondition;
        if (right == null)
        {
            // An object that is not a condition sorts before this one.
            return 1;
        }

        //排序：可领取——》校验未完成——》已领取

        //状态相同，按条件ID排序
        if (activityItemBean.rewardState == right.activityItemBean.rewardState)
        {
            return activityItemBean.activityItemId.CompareTo(right.activityItemBean.activityItemId);
        }

        //状态不同，可领取项排前面
        if(activityItemBean.rewardState == 1)
        {
            return -1;
        }

        if (right.activityItemBean.rewardState == 1)
        {
            return 1;
        }

        //都不是1的情况下
        return activityItemBean.rewardState.CompareTo(right.activityItemBean.rewardState);
    }
}


public class UIOperationActivityTemplateCommon : UIOperationActivityTemplate
{
    public UISuperGrid conditionGrid;
    public GameObject conditionPerfab;

    public override void OnOpen(UIPanelCtrlBase parentPanel, params object[] obj)
    {
        base.OnOpen(parentPanel, obj);
        // Missing or wrong-type data closes the view instead of showing stale content.
        if (obj == null || obj.Length == 0)
        {
            OnClose();
            return;
        }
        OperationActiviyData data = obj[0] as OperationActiviyData;
        if (data == null)
        {
            OnClose();
            return;
        }
        // Set before Init, which reads it; OnClose clears it again.
        activityData = data;
        Init();

    }
    
    public override void OnClose()
    {
        base.OnClose();
        activityData = null;
    }

    public override void Init()
    {
        base.Init();
        // Remaining time is the end time minus the current server time, and ShowTimeLabel formats
        // it on the timer.
        long time = activityData.activityItemDetail.endTime - SystemDataCenter.GetServerTime();
        countDownTimer.StartCountDown(time, this.gameObject, "endTimer");
        countDownTimer.SetShowTimeFunc(ShowTimeLabel);

        RefreshGrid();
    }

    private void RefreshGrid()
    {
        List<ActivityItemBean> conditionList = activityData.activityItemDetail.activityItemBeanList;
        List<OperationCondition> list = new List<OperationCondition>();

        foreach (ActivityItemBean bean in conditionList)
        {
            OperationCondition item = new OperationCondition();
            item.activityItemBean = bean;
            item.activityList = activityData.activityListData;
            list.Add(item);
        }

        // Sorts with OperationCondition.CompareTo.
        list.Sort();
        if (list.Count == 0)
        {
            conditionGrid.ClearObjList();
        }
        conditionGrid.SetInfoList(list, conditionPerfab, false, true);
    }

    private void endTimer()
    {

    }

}

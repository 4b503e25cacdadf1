/*
 * Shows an exchange activity's items in a grid with a countdown to the activity's end. Each
 * exchange bean is paired with the activity list data in an OperationExchange, so a row carries
 * both. The list is sorted so that items with redemptions left come first.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class OperationExchange
{
    public ExchangeActivityItemBean exchangeActivityItemBean;
    public ActivityList activityList;
}

public class UIOperationActivityTemplateExchange : UIOperationActivityTemplate
{
    public UISuperGrid conditionGrid;
    public GameObject conditionPerfab;

    public override void OnOpen(UIPanelCtrlBase parentPanel, params object[] obj)
    {
        base.OnOpen(parentPanel, obj);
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
        // Counts down from the exchange detail's end time, not from the item detail's end time
        // that the other templates use.
        long time = activityData.activityExchangeDetail.endTime - SystemDataCenter.GetServerTime();
        countDownTimer.StartCountDown(time, this.gameObject, "endTimer");
        countDownTimer.SetShowTimeFunc(ShowTimeLabel);

        RefreshGrid();
    }

    private void RefreshGrid()
    {
        List<ExchangeActivityItemBean> conditionList = activityData.activityExchangeDetail.exchangeActivityItemList;
        List<OperationExchange> list = new List<OperationExchange>();

        foreach (ExchangeActivityItemBean bean in conditionList)
        {
            OperationExchange item = new OperationExchange();
            item.exchangeActivityItemBean = bean;
            item.activityList = activityData.activityListData;
            list.Add(item);
        }
        list.Sort(SortExchangeDataItem);
        // An empty list clears the grid and skips SetInfoList.
        if (list.Count <= 0)
        {
            conditionGrid.ClearObjList();
            return;
        }
        conditionGrid.SetInfoList(list, conditionPerfab, false, true);
    }

    private void endTimer()
    {

    }

    private int SortExchangeDataItem(OperationExchange left, OperationExchange right)
    {
        // True when at least one redemption remains. For example, 5 allowed and 4 used is true,
        // and 5 allowed and 5 used is false.
        bool leftState = (left.exchangeActivityItemBean.canExchangeTimes - left.exchangeActivityItemBean.getExchangeTimes) >= 1;
        bool rightState = (right.exchangeActivityItemBean.canExchangeTimes - right.exchangeActivityItemBean.getExchangeTimes) >= 1;

        // Negated so that true sorts before false. Items in the same state may change order, since
        // List.Sort is not stable.
        return -leftState.CompareTo(rightState);
    }
}

/*
 * Shows the exchange activity's countdown, notice text and list of exchange templates, and
 * refreshes them when the server pushes data. Opening registers three data callbacks and sends an
 * exchange-data request. The reply reaches UpdateMyMsgPanel, which sets the banner texture, starts
 * the countdown and fills the grid. An exchange result or a player-info change sends the request
 * again, so the list is rebuilt from fresh server data. The static currentdata holds the template
 * whose reward is shown when an exchange result arrives, and _OnClose removes the same three
 * callbacks.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOperationActivityExchangePanel : UIPanelCtrlBase
{
    public UISuperGrid myGrid;
    public GameObject prefabMsgItem;
    public UILabel timeLabel;
    public UICountDownTimer countDownTimer;
    public UITextureCtrl textureCtr;
    public UILabel tipsLabel;

    public static ActivityExchangeTemplateVO currentdata;
    /// <summary>
    /// True only until the first list update after each open, so only that update passes the
    /// scroll-to-top flag to the grid.
    /// </summary>
    bool isRefreshToTop = true;

    void Start()
    {
        if (ActivityExchangeTemplateVODataCenter.instance.array.Length > 0)
        {
            textureCtr.SetTexture(ActivityExchangeTemplateVODataCenter.instance.array[0].texture);
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        isRefreshToTop = true;

        OperationActiviyData optimData = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.EXCHANGE_ACTIVITY);
        if (optimData != null)
        {
            tipsLabel.text = optimData.activityListData.activityNotice;
        }
        else
        {
            tipsLabel.text = string.Empty;
        }
        // Cleared on open so a reward left from an earlier session is not shown when the next
        // exchange result arrives.
        currentdata = null;
        DynamicDataCenter.RequestData(EmDataType.OperationActivityExchangeData, UpdateMyMsgPanel, true);
        DynamicDataCenter.RequestData(EmDataType.OperationActivityExchangeRequest, new DynamicDataCenter.DataReceiveDelegate(ExchangeRequestSucc), true);

        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(ShowMoneyNum), true);
        UpdateExchangeList();
    }
    private void ShowMoneyNum(params object[] paras)
    {
        UpdateExchangeList();
    }

    private void ExchangeRequestSucc(params object[] paras)
    {
        if(currentdata != null)
        {
            CommonRewardPanel.Clear();
            CommonRewardPanel.NewItem(currentdata.rewardType, currentdata.rewardId, currentdata.rewardNum);
            CommonRewardPanel.ShowList();
        }
        // Cleared after each result so a later result without a new selection shows no popup.
        currentdata = null;
        UpdateExchangeList();
    }

    void UpdateExchangeList(params object[] paras)
    {
        ActivityCGMessage.CG_Exchange_Data();
    }

    public void UpdateMyMsgPanel(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }
        GC_Exchange_Data_Msg msg = (GC_Exchange_Data_Msg)paras[0];
        List<ActivityExchangeTemplateVO> list = StaticDataCenter.GetExchangeTemplateVOListBy2Id(msg.activityId);
        if (list.Count > 0)
        {
            textureCtr.SetTexture(list[0].texture);
        }
        // Remaining milliseconds are the server's remaining seconds times 1000, minus the time
        // elapsed since the server time was recorded. Example: lastTime 3600 and 10.5 s elapsed
        // gives 3,600,000 − 10,500 = 3,589,500 ms.
        long rawTime = msg.lastTime * 1000 - (long)((Time.realtimeSinceStartup - ActivityDataCenter.GetExchangeDataServerTime) * 1000);
        if (rawTime > 0)
        {
            countDownTimer.StartCountDown(rawTime, this.gameObject, "TimeOver");
            countDownTimer.SetShowTimeFunc(ShowTimeFunc);
        }
        else
        {
            // Already expired: this pops the over-tip and closes the panel, and the grid is still
            // filled below.
            TimeOverToClose();
            CloseClick();
        }

        myGrid.SetInfoList<ActivityExchangeTemplateVO>(list, prefabMsgItem, false, isRefreshToTop);
        isRefreshToTop = false;
    }

    //1天18小时22分钟
    private void ShowTimeFunc(long time, UILabel timeLabel)
    {
        // The countdown passes milliseconds, and days are split off the seconds. Example: 93,784 s
        // with a DayHaveSec of 86,400 gives 1 day and 7,384 s for the clock string.
        time = time / 1000;
        timeLabel.text = MUtils.GetTimeString(time);
        long Day = time / ChargeDataCenter.DayHaveSec;
        if (Day > 0)
        {
            time -= Day * ChargeDataCenter.DayHaveSec;
            timeLabel.text = Day + StormLocalization.Get("Id_General_Day") + MUtils.GetTimeString(time);
        }
        else
        {
            timeLabel.text = MUtils.GetTimeString(time);
        }
    }

    private void TimeOver()
    {
        TimeOverToClose();
    }

    void TimeOverToClose()
    {
        UIPopTipsManager.PopText(StormLocalization.Get("Exchange_is_over"));
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityExchangeData, UpdateMyMsgPanel);
        // A new delegate wrapping the same instance method compares equal, so this removes the
        // callback registered in _OnOpen.
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityExchangeRequest, new DynamicDataCenter.DataReceiveDelegate(ExchangeRequestSucc));

        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, new DynamicDataCenter.DataReceiveDelegate(ShowMoneyNum));
        base._OnClose();
    }
}

/*
 * Shows a multi-day activity: today's condition with its rewards and a state-dependent button, a
 * row of day markers spread along a slider, and the reward for the whole activity. Init finds
 * today's item by curDay, then builds one RewardData per day, places a marker for each and hides
 * the unused markers. Clicking a marker opens the day detail panel with that day's item, and the
 * today button claims today's item.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOperationActivityTemplateDaily : UIOperationActivityTemplate
{
    public AwardGridCtrl dayList;
    public AwardGridCtrl todayAwardList;
    public UILabel todayNotice;
    public UILabel prompt;
    public UIButton todayGetBtn;
    public UIButton todayOverBtn;
    public UIButton todayNooverBtn;
    public AwardCtrl finalAward;
    public List<AwardCtrl> daysList;
    public int sliderWidth;
    public UISlider slider;
    private ActivityItemBean curActivityItem = null;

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
        long time = activityData.activityItemDetail.endTime - SystemDataCenter.GetServerTime();
        countDownTimer.StartCountDown(time, this.gameObject, "endTimer");
        countDownTimer.SetShowTimeFunc(ShowTimeLabel);

        curActivityItem = null;
        // The lookup uses curDay as the id. A null result leaves today's award list, notice and
        // buttons as they were, with only the get button hidden.
        curActivityItem = OperationActivityDataCenter.GetActivityItemBeanById(activityData.activityItemDetail, activityData.activityItemDetail.curDay);
        todayGetBtn.gameObject.SetActive(false);
        if (curActivityItem != null)
        {

            todayAwardList.ShowAwards(curActivityItem.itemRewardList);
            todayNotice.text = OperationActivityDataCenter.GetProgressText(curActivityItem);
            // State 2 shows the over button, 1 the get button and 0 the not-over button; any other
            // value hides all three.
            if (curActivityItem.rewardState == 2)
            {
                todayGetBtn.gameObject.SetActive(false);
                todayOverBtn.gameObject.SetActive(true);
                todayNooverBtn.gameObject.SetActive(false);
            }
            else if (curActivityItem.rewardState == 1)
            {
                todayGetBtn.gameObject.SetActive(true);
                todayOverBtn.gameObject.SetActive(false);
                todayNooverBtn.gameObject.SetActive(false);
            }
            else if (curActivityItem.rewardState == 0)
            {
                todayGetBtn.gameObject.SetActive(false);
                todayOverBtn.gameObject.SetActive(false);
                todayNooverBtn.gameObject.SetActive(true);
            }
            else
            {
                todayGetBtn.gameObject.SetActive(false);
                todayOverBtn.gameObject.SetActive(false);
                todayNooverBtn.gameObject.SetActive(false);
            }
        }
        List<RewardData> list = new List<RewardData>();
        // Day markers are spaced evenly across sliderWidth. Example: width 600 and 7 days gives
        // steps of 85 (integer division). An empty day list gives an offset of 0.
        int offset = activityData.activityItemDetail.activityItemBeanList.Count > 0 ? sliderWidth / activityData.activityItemDetail.activityItemBeanList.Count : 0;
        int i = 0;
        // daysList needs at least as many markers as there are days. i keeps its value for the
        // hiding loop below.
        for (; i < activityData.activityItemDetail.activityItemBeanList.Count; i++)
        {
            ActivityItemBean temp = activityData.activityItemDetail.activityItemBeanList[i];
            RewardData data = new RewardData();
            data.rewardKind = 18;
            data.rewardCount = 1;
            // Only the icon id differs: state 2 gets one id and every other state gets the other.
            if (temp.rewardState == 2)
            {
                data.rewardId = 9007005;
            }
            else
            {
                data.rewardId = 9007006;
            }
            // The day's item rides along in data so OnDayConditionClick can get it back.
            data.data = temp;
            list.Add(data);
            daysList[i].gameObject.SetActive(true);
            daysList[i].SetRewardData(data);
            daysList[i].SetOnClickFunc(OnDayConditionClick);
            daysList[i].transform.localPosition = new Vector3(i * offset, 0, 0);
            // Only the icon itself stays visible; the quality frame, name and count are hidden.
            daysList[i].IconCtrl.qualityBg.gameObject.SetActive(false);
            daysList[i].IconCtrl.lblName.gameObject.SetActive(false);
            daysList[i].IconCtrl.lblNumber.gameObject.SetActive(false);
            if (temp == curActivityItem)
            {
                // The slider stops at the start of the current day. Example: index 2 of 7 days
                // gives 2/7 ≈ 0.286.
                slider.value = (float) i / (float) activityData.activityItemDetail.activityItemBeanList.Count;
            }
        }
        if (activityData.activityItemDetail.globalRewardState  == 2)
        {
            // When the global state is 2, this overrides the per-day value and fills the slider
            // fully.
            slider.value = 1;
        }
        // Hides markers left over from an activity with more days.
        for (; i < daysList.Count; i++)
        {
            daysList[i].gameObject.SetActive(false);
        }
        // Only the first global reward is shown, and an empty list leaves finalAward as it was.
        if (activityData.activityItemDetail.globalRewardList.Count > 0)
        {
            finalAward.SetRewardData(activityData.activityItemDetail.globalRewardList[0]);
        }

        prompt.text = string.Format(StormLocalization.Get("Operation_activity_daily_prompt"), activityData.activityItemDetail.activityItemBeanList.Count);
    }

    private void OnDayConditionClick(RewardData data)
    {
        if (data == null)
        {
            return;
        }
        ActivityItemBean item = data.data as ActivityItemBean;
        if (item == null)
        {
            return;
        }
        UIPanelManagerMainCity.GetInstance().OpenPanel("OperationDayDetail", item, activityData.activityListData);
    }

    private void endTimer()
    {

    }

    public void OnTodayBtnClick()
    {
        // Claims today's item with a count of 0, the same form the other single claims use.
        ActivityCGMessage.CG_Get_ActivityReward(activityData.activityListData.activityId, curActivityItem.activityItemId, 0);
    }
}

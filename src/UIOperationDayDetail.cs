/*
 * Popup for one day of a multi-day activity, opened with the day's item and the activity list
 * data. It shows the progress text and rewards and picks a button by reward state. Its reward
 * button claims the day and closes the popup.
 */
using UnityEngine;

public class UIOperationDayDetail : UIPanelCtrlBase
{
    public UILabel noticeLabel;
    public AwardGridCtrl rewardGrid;
    private ActivityItemBean activityItemBean;
    public UIButton rewardBtn;
    public UIButton nooverBtn;
    public UIButton overBtn;
    private ActivityList activityList;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        if (obj == null || obj.Length == 0)
        {
            return;
        }
        activityItemBean = obj[0] as ActivityItemBean;
        // The second argument supplies the activity id used when claiming.
        activityList = obj[1] as ActivityList;
        if (activityItemBean == null || activityList == null)
        {
            return;
        }
        noticeLabel.text = OperationActivityDataCenter.GetProgressText(activityItemBean);
        rewardGrid.ShowAwards(activityItemBean.itemRewardList);
        // States 0, 1 and 2 each show one button; any other value leaves all three as they were.
        if (activityItemBean.rewardState == 0)
        {
            rewardBtn.gameObject.SetActive(false);
            nooverBtn.gameObject.SetActive(true);
            overBtn.gameObject.SetActive(false);
        }
        else if (activityItemBean.rewardState == 1)
        {
            rewardBtn.gameObject.SetActive(true);
            nooverBtn.gameObject.SetActive(false);
            overBtn.gameObject.SetActive(false);
        }
        else if (activityItemBean.rewardState == 2)
        {
            rewardBtn.gameObject.SetActive(false);
            nooverBtn.gameObject.SetActive(false);
            overBtn.gameObject.SetActive(true);
        }
    }

    public void OnRewardBtnClick()
    {
        ActivityCGMessage.CG_Get_ActivityReward(activityList.activityId, activityItemBean.activityItemId, 0);
        // Closes right after sending, without waiting for the server reply.
        CloseClick();
    }

    public void OnClick()
    {
        CloseClick();
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }
}

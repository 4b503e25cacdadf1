/*
 * Grid row for one activity condition: shows its progress text and rewards, plus one action that
 * depends on the reward state. The reward button claims the item with the activity id stored
 * alongside it, and the jump button follows the item's jumpTo target.
 */
using UnityEngine;

public class UIOperationConditionItem : UISuperGridItemCtrl
{
    public UILabel title;
    public AwardGridCtrl gridCtrl;
    public UIButton rewardBtn;
    public UIButton jumpBtn;
    public UIButton overBtn;
    public UILabel nooverLabel;

    private OperationCondition operationCondition;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        operationCondition = data.mDataBase as OperationCondition;
        // Rows given any other data type are left unchanged.
        if (operationCondition == null)
        {
            return;
        }
        title.text = OperationActivityDataCenter.GetProgressText(operationCondition.activityItemBean);
        gridCtrl.ShowAwards(operationCondition.activityItemBean.itemRewardList);
        // State 2 shows only the over button, and state 1 shows only the reward button.
        if (operationCondition.activityItemBean.rewardState == 2)
        {
            rewardBtn.gameObject.SetActive(false);
            jumpBtn.gameObject.SetActive(false);
            overBtn.gameObject.SetActive(true);
            nooverLabel.gameObject.SetActive(false);
        }
        else if (operationCondition.activityItemBean.rewardState == 1)
        {
            rewardBtn.gameObject.SetActive(true);
            jumpBtn.gameObject.SetActive(false);
            overBtn.gameObject.SetActive(false);
            nooverLabel.gameObject.SetActive(false);
        }
        else
        {
            // Any other state hides everything, then shows the jump button if the item has a jump
            // target and the not-over label if it does not.
            rewardBtn.gameObject.SetActive(false);
            jumpBtn.gameObject.SetActive(false);
            overBtn.gameObject.SetActive(false);
            nooverLabel.gameObject.SetActive(false);
            if (string.IsNullOrEmpty(operationCondition.activityItemBean.jumpTo))
            {
                nooverLabel.gameObject.SetActive(true);
            }
            else
            {
                jumpBtn.gameObject.SetActive(true);
            }
        }
    }

    public void OnRewardBtnClick()
    {
        ActivityCGMessage.CG_Get_ActivityReward(operationCondition.activityList.activityId, operationCondition.activityItemBean.activityItemId, 0);
    }

    public void OnJumpToBtnClick()
    {
        // Checked again here so an empty target never reaches Jump.
        if (!string.IsNullOrEmpty(operationCondition.activityItemBean.jumpTo))
        {
            OperationActivityDataCenter.Jump(operationCondition.activityItemBean.jumpTo);
        }
    }
}

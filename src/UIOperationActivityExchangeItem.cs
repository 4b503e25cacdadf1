/*
 * Shows one row of an operation exchange activity: the item to receive, its old and current cost,
 * how many exchanges remain, and an enabled or disabled button. SetInfo reads only the first entry
 * of the reward, before-cost and after-cost lists, so each must hold at least one. A click opens a
 * multi-buy panel when more than one exchange remains; otherwise it checks the cost and requests a
 * single exchange.
 */
using SG;
using UnityEngine;

public class UIOperationActivityExchangeItem : UISuperGridItemCtrl
{
    public UILabel nameLabel;
    public UILabel promptLabel;

    public UIIconCtrl iconCtrl;
    public UIImageCtrl oldcostImage;
    public UILabel oldcostNum;
    public UIImageCtrl newCostImage;
    public UILabel newCostNum;

    public UIButton exchangeEnableBtn;
    public UIButton exchangeunEnableBtn;

    private OperationExchange exchangeData;
    private RewardData costData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Data that is not an OperationExchange leaves the row unchanged and exchangeData null.
        exchangeData = data.mDataBase as OperationExchange;
        if (exchangeData == null)
        {
            return;
        }

        RewardData itemReward = exchangeData.exchangeActivityItemBean.itemRewardList[0];
        costData = exchangeData.exchangeActivityItemBean.afterConsumeList[0];
        RewardData oldCost = exchangeData.exchangeActivityItemBean.beforeConsumeList[0];


        oldcostNum.text = oldCost.rewardCount.ToString();
        oldcostImage.SetImage(ShopUtil.GetCostImageId(oldCost.rewardKind));


        newCostNum.text = costData.rewardCount.ToString();
        newCostImage.SetImage(ShopUtil.GetCostImageId(costData.rewardKind));

        CommonItemInfoBundle itemInfo = MaterialOriginPanel.GetCommonItemInfo(itemReward.rewardKind, itemReward.rewardId, false);
        // ownCount is set to the reward amount so the icon shows how many are given, not how many
        // are owned.
        itemInfo.ownCount = itemReward.rewardCount;

        iconCtrl.SetInfoWithJudge(itemInfo);
        iconCtrl.showTipsOnClick = true;

        nameLabel.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(itemInfo.grade), itemInfo.myName);

        // Counts above 9999 show the limit prompt with no numbers. resetType 0 shows remaining and
        // total, and any other resetType shows only remaining. Example: 5 allowed and 2 used shows
        // 3 of 5.
        if (exchangeData.exchangeActivityItemBean.canExchangeTimes > 9999)
        {
            promptLabel.text = StormLocalization.Get("Operation_activity_ecchange_limit");
        }
        else if (exchangeData.exchangeActivityItemBean.resetType == 0)
        {
            promptLabel.text = string.Format(StormLocalization.Get("OperationActivityPeriodExchangeNum"), exchangeData.exchangeActivityItemBean.canExchangeTimes - exchangeData.exchangeActivityItemBean.getExchangeTimes, exchangeData.exchangeActivityItemBean.canExchangeTimes);
        }
        else
        {
            promptLabel.text = string.Format(StormLocalization.Get("OperationActivityExchangeNum"), exchangeData.exchangeActivityItemBean.canExchangeTimes - exchangeData.exchangeActivityItemBean.getExchangeTimes);
        }
        if (exchangeData.exchangeActivityItemBean.getExchangeTimes < exchangeData.exchangeActivityItemBean.canExchangeTimes)
        {
            exchangeEnableBtn.gameObject.SetActive(true);
            exchangeunEnableBtn.gameObject.SetActive(false);
        }
        else
        {
            exchangeEnableBtn.gameObject.SetActive(false);
            exchangeunEnableBtn.gameObject.SetActive(true);
        }

    }

    public void OnButtonClick()
    {
        // Example: 5 allowed and 3 used leaves 2, so the multi-buy panel opens; with 4 used only
        // one remains, and the cost is checked here before requesting one exchange.
        if (exchangeData.exchangeActivityItemBean.canExchangeTimes - exchangeData.exchangeActivityItemBean.getExchangeTimes > 1)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("OperationActiviyMulBuy", exchangeData.activityList, exchangeData.exchangeActivityItemBean);
        }
        else
        {
            CommonItemInfoBundle costInfo = MaterialOriginPanel.GetCommonItemInfo(costData.rewardKind, costData.rewardId);
            if (costInfo.ownCount < costData.rewardCount)
            {
                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", costData.rewardId, (EItemType)costData.rewardKind);
                return ;
            }
            ActivityCGMessage.CG_Get_ActivityReward(exchangeData.activityList.activityId, exchangeData.exchangeActivityItemBean.itemId, 1);
        }
    }
}

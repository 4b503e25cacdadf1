/// <summary>
/// Lets the player pick how many times to redeem one exchange item and sends the request. _OnOpen
/// expects exactly two arguments, the activity and the exchange item, and otherwise leaves the
/// panel unfilled. It reads the first reward and the first cost entry, caps the selectable count
/// and starts the count at 1. The add and reduce buttons adjust sellNum and recompute the total
/// price. Confirm checks the player's stock of the cost item before sending the count to the
/// server.
/// </summary>
public class UIOperationActivityMulExchange : UIPanelCtrlBase
{
    private readonly int MaxCount = 100;
    public UILabel numberLabel;
    public UILabel nameLabel;
    public UILabel ownNum;
    public UIIconCtrl iconCtrl;
    public UIImageCtrl costImage;
    public UILabel costNum;
    public UILabel promptLabel;
    private int sellNum = 0;
    private ActivityList activiyData = null;
    private ExchangeActivityItemBean exchangeData = null;
    private int price;
    private RewardData costData;
    private RewardData sellData;
    private bool isLimit = false;
    /// <summary>
    /// Remaining redemptions, capped at MaxCount. Example: 5 allowed and 2 used gives 3, and 500
    /// allowed and 0 used gives 100.
    /// </summary>
    private int maxCanBuyNum;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        if (obj.Length != 2)
        {
            return;
        }
        activiyData = obj[0] as ActivityList;
        exchangeData = obj[1] as ExchangeActivityItemBean;
        if (activiyData == null || exchangeData == null)
        {
            return;
        }

        maxCanBuyNum = exchangeData.canExchangeTimes - exchangeData.getExchangeTimes;
        maxCanBuyNum = maxCanBuyNum > MaxCount ? MaxCount : maxCanBuyNum;
        sellData = exchangeData.itemRewardList[0];
        costData = exchangeData.afterConsumeList[0];
        CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(sellData.rewardKind, sellData.rewardId);

        // The owned count is shown first. The bundle's count is then overwritten with the reward
        // amount, so the icon shows how many one redemption gives.
        ownNum.text = bundle.ownCount.ToString();
        bundle.ownCount = sellData.rewardCount;

        iconCtrl.SetInfoWithJudge(bundle);
        iconCtrl.showTipsOnClick = true;
        nameLabel.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(bundle.grade), bundle.myName);

        costImage.SetImage(ShopUtil.GetCostImageId(costData.rewardKind));

        // More than 9999 allowed times clears isLimit, so addSellNum no longer caps the count.
        if (exchangeData.canExchangeTimes > 9999)
        {
            isLimit = false;
            promptLabel.text = StormLocalization.Get("Operation_activity_ecchange_limit");
        }
        else
        {
            isLimit = true;
            // resetType 0 uses the text with both the remaining and the total counts, and any
            // other value shows only the remaining count.
            if (exchangeData.resetType == 0)
            {
                promptLabel.text = string.Format(StormLocalization.Get("OperationActivityPeriodExchangeNum"), exchangeData.canExchangeTimes - exchangeData.getExchangeTimes, exchangeData.canExchangeTimes);
            }
            else
            {
                promptLabel.text = string.Format(StormLocalization.Get("OperationActivityExchangeNum"), exchangeData.canExchangeTimes - exchangeData.getExchangeTimes);
            }
        }

        sellNum = 0;
        addSellNum(1);
    }

    void addSellNum(int add)
    {
        // With a limit, the count clamps to maxCanBuyNum. Example: max 3, sellNum 2 and add 10
        // gives 3. If max is 0, the initial add of 1 leaves sellNum at 0.
        if (sellNum + add > maxCanBuyNum && isLimit)
        {
            sellNum = maxCanBuyNum;
        }
        else
        {
            sellNum = sellNum + add;
        }

        numberLabel.text = sellNum.ToString();
        price = GetPrice(sellNum);
        costNum.text = price.ToString();
    }

    void reduceSellNum(int reduce)
    {
        // The count never goes below 1, so sellNum 4 minus 10 gives 1.
        if (sellNum - reduce < 1)
        {
            sellNum = 1;
        }
        else
        {
            sellNum = sellNum - reduce;
        }

        numberLabel.text = sellNum.ToString();
        price = GetPrice(sellNum);
        costNum.text = price.ToString();
    }

    int GetPrice(int num)
    {
        // Total cost is the unit cost times the count, for example 20 per redemption × 3 = 60.
        return costData.rewardCount * num;
    }

    public void OnAddClick()
    {
        addSellNum(1);
    }
    public void OnReduceClick()
    {
        reduceSellNum(1);
    }

    public void OnAddTenClick()
    {
        addSellNum(10);
    }
    public void OnReduceTenClick()
    {
        reduceSellNum(10);
    }

    public void OnCancelClick()
    {
        CloseClick();
    }
    public void OnConfirmClick()
    {
        CommonItemInfoBundle bundle = MaterialOriginPanel.GetCommonItemInfo(costData.rewardKind, costData.rewardId);
        // When the player has too little of the cost item, the material source panel for that item
        // opens instead of the request being sent.
        if (bundle.ownCount < price)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", costData.rewardId, (EItemType)costData.rewardKind);
            return;
        }

        ActivityCGMessage.CG_Get_ActivityReward(activiyData.activityId, exchangeData.itemId, sellNum);
        CloseClick();
    }
}

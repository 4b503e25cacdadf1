/*
 * The panel for the best-sell offer. On open it requests the offer info and reward data. The info
 * callback shows the charge, claim or close button for status 1, 2 or 3, and starts a countdown
 * from the remaining server time. When the offer's sale template is found, it also fills the title
 * from the matching charge template's diamond total and lists up to five rewards. The reward
 * callback plays the into-bag animation and switches the panel to its claimed state. Charging uses
 * the platform pay call on some channels; otherwise it buys the charge template that
 * GetFinalGetDiamond found.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBestSellPanel : UIPanelCtrlBase
{
    /// <summary>
    /// These are values of bestSellData.status. The code below compares against the literals 1, 2
    /// and 3 rather than these names.
    /// </summary>
    public const int NOT_OPEN = 0;                      // 限量购未开启
    public const int ALREADY_OPEN = 1;                  // 已开启
    public const int COMPLETED = 2;                     // 达成条件
    public const int ALREADY_GET = 3;                   // 已经领取

    public UILabel lblChargeTitle;                      //下面充值标题
    public UILabel lblExtraValue;                       //额外赠送
    public AwardGridCtrl awardGrid;
    public UICountDownTimer countDownTimer;
    public UIButton btnCharge;                          //充值按钮
    public UIButton btnGetReward;                       //领取奖励按钮
    public UIButton btnClose;                           //关闭按钮

    /// <summary>
    /// When seckillid is -1, the value from an earlier info callback is kept.
    /// </summary>
    private SaleList bestData;                          //构造出一个SaleList
    /// <summary>
    /// Only GetFinalGetDiamond sets this, and it is null until that method runs. OnBtnChargeClicked
    /// buys this template.
    /// </summary>
    private ChargeTemplateVO keyChargeTemp;             //保存拿到的充值数据

    /// <summary>
    /// 界面打开时做的操作
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        //请求数据
        DynamicDataCenter.RequestData(EmDataType.BESTSELLINFO, ShowBestSellInfo, true);
        DynamicDataCenter.RequestData(EmDataType.BESTSELLREWARD, ShowBestSellReward, true);
    }

    protected override void _OnClose()
    {
        // Removing both callbacks stops data updates that arrive after closing from touching this
        // panel's widgets.
        DynamicDataCenter.RemoveCallBack(EmDataType.BESTSELLINFO, ShowBestSellInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.BESTSELLREWARD, ShowBestSellReward);
    }


    /// <summary>
    /// 显示每日限购信息
    /// </summary>
    /// <param name="paras"></param>
    public void ShowBestSellInfo(params object[] paras)
    {
        btnCharge.gameObject.SetActive(ChargeDataCenter.bestSellData.status == 1);
        btnGetReward.gameObject.SetActive(ChargeDataCenter.bestSellData.status == 2);
        btnClose.gameObject.SetActive(ChargeDataCenter.bestSellData.status == 3);
        // The countdown shows for any status other than 3, and the block below makes it visible
        // again whenever time remains.
        countDownTimer.gameObject.SetActive(!(ChargeDataCenter.bestSellData.status == 3));

        long lastcount_down = ChargeDataCenter.bestSellData.surplustime - (long)((Time.realtimeSinceStartup - ChargeDataCenter.GetBestSellDataServerTime) * 1000f);

        if (lastcount_down > 0)
        {
            countDownTimer.gameObject.SetActive(true);
            countDownTimer.StartCountDown(lastcount_down, gameObject, "TimeOver",
                                                UICountDownTimer.TimerType.SystemTime, 0, null);
            countDownTimer.SetShowTimeFunc(ShowTimeFunc);
        }


        //拿到一个Bestsell的不完整的SaleList数据
        if (ChargeDataCenter.bestSellData.seckillid != -1)
        {
            // A seckillid of -1 skips the lookup.
            bestData = SaleListDataCenter.GetTemplateVO(ChargeDataCenter.bestSellData.seckillid);
        }

        if (bestData != null)
        {
            // GetFinalGetDiamond also sets keyChargeTemp, which the next line reads, so it has to
            // be called first.
            int final = GetFinalGetDiamond();
            lblChargeTitle.text = string.Format(StormLocalization.Get("BestSell_GetOwn_Worth"), keyChargeTemp.preferential, final);
            lblExtraValue.text = string.Format(StormLocalization.Get("BestSell_Extra_Worth"), bestData.priceID);
            //显示奖励
            List<RewardData> rewards = new List<RewardData>();
            RewardData rewardData = null;
            // Each of the five slots is added only when its count is positive, keeping slot order.
            // Counts of 10, 0, 3, 0 and 0 give two rewards: slots 1 and 3.
            if (bestData.itemNum1 > 0)
            {
                rewardData = new RewardData();
                rewardData.rewardId = bestData.itemID1;
                rewardData.rewardCount = bestData.itemNum1;
                rewardData.rewardKind = bestData.itemType1;
                rewards.Add(rewardData);
            }

            if (bestData.itemNum2 > 0)
            {
                rewardData = new RewardData();
                rewardData.rewardId = bestData.itemID2;
                rewardData.rewardCount = bestData.itemNum2;
                rewardData.rewardKind = bestData.itemType2;
                rewards.Add(rewardData);
            }

            if (bestData.itemNum3 > 0)
            {
                rewardData = new RewardData();
                rewardData.rewardId = bestData.itemID3;
                rewardData.rewardCount = bestData.itemNum3;
                rewardData.rewardKind = bestData.itemType3;
                rewards.Add(rewardData);
            }

            if (bestData.itemNum4 > 0)
            {
                rewardData = new RewardData();
                rewardData.rewardId = bestData.itemID4;
                rewardData.rewardCount = bestData.itemNum4;
                rewardData.rewardKind = bestData.itemType4;
                rewards.Add(rewardData);
            }

            if (bestData.itemNum5 > 0)
            {
                rewardData = new RewardData();
                rewardData.rewardId = bestData.itemID5;
                rewardData.rewardCount = bestData.itemNum5;
                rewardData.rewardKind = bestData.itemType5;
                rewards.Add(rewardData);
            }

            //奖励显示
            awardGrid.ShowAwards(rewards);
        }
    }

    private void ShowBestSellReward(params object[] paras)
    {
        // Setting status to 3 makes later info callbacks here show only the close button, and
        // makes the entry widget stay hidden.
        awardGrid.PlayItemIntoBagAnimation();
        countDownTimer.gameObject.SetActive(false);
        if (ChargeDataCenter.bestSellData != null)
        {
            ChargeDataCenter.bestSellData.status = 3;
        }

        btnCharge.gameObject.SetActive(false);
        btnGetReward.gameObject.SetActive(false);
        btnClose.gameObject.SetActive(true);
    }

    void ShowTimeFunc(long time, UILabel timeLabel)
    {
        time = time / 1000;
        long day = time / ChargeDataCenter.DayHaveSec;
        if (day > 0)
        {
            timeLabel.text = day + StormLocalization.Get("Id_General_Day") + MUtils.GetTimeString(time);
        }
        else
        {
            timeLabel.text = MUtils.GetTimeString(time);
        }
    }

    /// <summary>
    /// Puts the panel in the same close-only layout as a claimed offer, but leaves the cached
    /// status unchanged.
    /// </summary>
    void TimeOver()
    {
        countDownTimer.gameObject.SetActive(false);
        btnCharge.gameObject.SetActive(false);
        btnGetReward.gameObject.SetActive(false);
        btnClose.gameObject.SetActive(true);
    }

    /// <summary>
    /// 点击充值按钮
    /// </summary>
    public void OnBtnChargeClicked()
    {
        // On the three listed channel types, when a platform controller exists, payment goes
        // through the platform SDK and the method returns. Every other case buys keyChargeTemp
        // through RechargeManager.
        BasePlatform pm = PlatformManager.GetInstance().GetCurrentPlatformController();

        if (Main.platformType == (int)FengBao_StaticData.EmChannelType.ChildWar || 
            Main.platformType == (int)FengBao_StaticData.EmChannelType.YedTj || 
            Main.platformType == (int)FengBao_StaticData.EmChannelType.YedTest )
        {
            if (pm != null)
            {
                EFUNFUNGameSDK.Pay();
                return;
            }
            
        }
        RechargeManager.GetInstance().BuyItemFromRecharge(keyChargeTemp);
    }

    /// <summary>
    /// 点击领取奖励按钮
    /// </summary>
    public void OnBtnGetRewardClicked()
    {
        // This only sends the claim request. The panel changes its buttons in ShowBestSellReward.
        ChargeCGMessage.CG_Get_SeckillReward();
    }

    public void OnBtnCloseClicked()
    {
        
    }

    /// <summary>
    /// 通过计算拿到最终可以获得的钻石
    /// </summary>
    /// <returns></returns>
    private int GetFinalGetDiamond()
    {
        // chargeID is a '|'-separated list of status IDs, and each one is searched for in the
        // charge status templates. Later matches overwrite earlier ones, so the last ID with a
        // match wins: "101|102" with both present selects 102.
        string[] allID = bestData.chargeID.Split('|');
        List<ChargeFirstDoubleInfo> doubleInfos = ChargeDataCenter.GetFirstRechargeDoubleInfo();
        List<ChargeTemplateVO> statusData = ChargeDataCenter.GetChargeStatusTempData();
        // It starts as a new template, so if no ID matches, the result is built from that
        // template's field values.
        keyChargeTemp = new ChargeTemplateVO();
        for (int j = 0; j < allID.Length; j++)
        {
            foreach (ChargeTemplateVO vo in statusData)
            {
                if (vo.statusID == int.Parse(allID[j]))
                {
                    keyChargeTemp = vo;
                    break;
                }
            }
        }

        if (keyChargeTemp != null)
        {
            // If the chosen template's ID appears in the first-recharge double list, the bonus is
            // notFirstGive; otherwise it is firstGive. For example, awardNum 300 with firstGive
            // 300 gives 600.
            foreach (ChargeFirstDoubleInfo info in doubleInfos)
            {
                if (info.chargeId == keyChargeTemp.statusID)
                {
                    return keyChargeTemp.awardNum + keyChargeTemp.notFirstGive;
                }
            }
            return keyChargeTemp.awardNum + keyChargeTemp.firstGive;
        }
        return 0;
    }
}

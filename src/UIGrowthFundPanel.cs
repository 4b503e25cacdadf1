/*
 * Drives the level-up fund panel. Opening subscribes three handlers to show, active and award data
 * in DynamicDataCenter, closing removes them, and resuming sends the show request. The show and
 * active handlers update the buyer count and active state from the message, and all three rebuild
 * the grid from GrowthFundDataCenter's list. Show and award also recompute the claimed-reward
 * summary. RefreshActive copies the state into the static isActive, which rows read while the grid
 * draws them, so it runs before RefreshGrid.
 */
using UnityEngine;

using System.Collections.Generic;
using PMessage.LevelUpFund;
using Mogo.GameData;
using GameData;
using Mogo.Util;

public class UIGrowthFundPanel : UIPanelCtrlBase
{
    public UISuperGrid grid;
    public GameObject itemPerfab;
    public UIButton activeBtn;
    public UILabel activeLabel;
    public UIButton chargeBtn;
    public UILabel getGoldLabel;
    public UILabel getGoldText;
    public UILabel buyPersonCount;
    public UITextureCtrl roleImage;

    /// <summary>
    /// Read by UIGrowthFundItemDetail.SetInfo; it is written only when the role meets the
    /// template's VIP level, so below that level it keeps its earlier value.
    /// </summary>
    public static int isActive;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.GROWTHFUND_SHOW, GrowthFundShow);
        DynamicDataCenter.RequestData(EmDataType.GROWTHFUND_ACTIVE, GrowthFundActive);
        DynamicDataCenter.RequestData(EmDataType.GROWTHFUND_AWARD, GrowthFundAward);
        if (roleImage != null)
        {
            roleImage.SetTexture(9000008);
        }

    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.GROWTHFUND_SHOW, GrowthFundShow);
        DynamicDataCenter.RemoveCallBack(EmDataType.GROWTHFUND_ACTIVE, GrowthFundActive);
        DynamicDataCenter.RemoveCallBack(EmDataType.GROWTHFUND_AWARD, GrowthFundAward);
    }
    protected override void _OnPause()
    {
    }

    protected override void _OnResume()
    {
        // Requests fresh fund data; the answer arrives through GrowthFundShow.
        LevelupfundCGMessage.CG_Show_LevelUpFund();
    }

    public void GrowthFundShow(params object[] paras)
    {

        if (paras.Length <= 0)
        {
            return;
        }
        GC_Show_LevelUpFund_Msg msg = paras[0] as GC_Show_LevelUpFund_Msg;
        buyPersonCount.text = string.Format(StormLocalization.Get("GrowthFundBuyPernsonCount"), MUtils.FormatNumber(msg.activeCount));
        RefreshActive(msg.isActive);
        RefreshGrid(GrowthFundDataCenter.GetGrowthFundList());
        RefreshBuyNum();
    }

    public void GrowthFundActive(params object[] paras)
    {

        if (paras.Length <= 0)
        {
            return;
        }
        GC_Active_LevelUpFund_Msg msg = paras[0] as GC_Active_LevelUpFund_Msg;
        buyPersonCount.text = string.Format(StormLocalization.Get("GrowthFundBuyPernsonCount"), MUtils.FormatNumber(msg.activeCount));
        RefreshActive(msg.isActive);
        RefreshGrid(GrowthFundDataCenter.GetGrowthFundList());
    }

    public void GrowthFundAward(params object[] paras)
    {

        if (paras.Length <= 0)
        {
            return;
        }
        RefreshGrid(GrowthFundDataCenter.GetGrowthFundList());
        RefreshBuyNum();
    }

    public void RefreshActive(int active)
    {
        GrowthFundTemplateVO temp = GrowthFundTemplateVODataCenter.GetTemplateVO(1);
        int vipLv = temp.vipLv;
        // Below the template's VIP level only the recharge button appears, whatever the active
        // value is.
        if (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < vipLv)
        {
            activeBtn.gameObject.SetActive(false);
            activeLabel.gameObject.SetActive(false);
            chargeBtn.gameObject.SetActive(true);
        }
        else
        {
            chargeBtn.gameObject.SetActive(false);
            isActive = active;
            // A negative active value matches neither branch, so both controls keep their previous
            // visibility.
            if (active == 0)
            {
                activeBtn.gameObject.SetActive(true);
                activeLabel.gameObject.SetActive(false);
            }
            else if (active >= 1)
            {
                activeBtn.gameObject.SetActive(false);
                activeLabel.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Sums rewardCount over rows with a reward record as claimed, and over all rows as total; for
    /// example, rewards of 100, 200 and 300 with the first two claimed give "300/600". The summary
    /// is hidden while nothing is claimed.
    /// </summary>
    public void RefreshBuyNum()
    {
        List<GrowthFundData> growthFundDataList = GrowthFundDataCenter.GetGrowthFundList();
        int claimed = 0;
        foreach (var item in growthFundDataList)
        {
            if (item.fundRewardInfo != null)
            {
                claimed = claimed + item.growthTmplData.rewardCount;
            }
        }
        if (claimed > 0)
        {
            getGoldLabel.gameObject.SetActive(true);
            getGoldText.gameObject.SetActive(true);
        }
        else
        {
            getGoldLabel.gameObject.SetActive(false);
            getGoldText.gameObject.SetActive(false);
        }
        int total = 0;
        foreach (var item in growthFundDataList)
        {
            total = total + item.growthTmplData.rewardCount;
        }

        getGoldLabel.text = string.Format("{0}/{1}", claimed, total);

    }

    public void RefreshGrid(List<GrowthFundData> list)
    {
        // A missing or empty list clears the grid; GrowthFundDataCenter's list stays null until a
        // show message has been handled.
        if (list == null || list.Count == 0)
        {
            grid.ClearObjList();
            return;
        }
        // Sorts the shared list in place with GrowthFundData.CompareTo, so claimed rows move to
        // the end and later readers of the list see this order too.
        list.Sort();
        grid.SetInfoList(list, itemPerfab, false, false);
        grid.SetCallBackFunction(this.gameObject, "OnGrowthFundItemClick");
    }

    private void OnGrowthFundItemClick(UIGrowthFundItemDetail itemDetail)
    {

    }

    /// <summary>
    /// Checks the VIP level first, then whether diamonds cover the template's buy price; too few
    /// diamonds opens MaterialOriginPanel for diamonds instead of sending the request.
    /// </summary>
    public void OnActiveBtnClick()
    {
        GrowthFundTemplateVO temp = GrowthFundTemplateVODataCenter.GetTemplateVO(1);
        int vipLv = temp.vipLv;
        int buyGetNum = temp.buy;
        if (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < vipLv)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("GrowthFund_vip_less"));
            return;
        }

        if (RoleDataCenter.roleInfoData.roleResBean.diamond < buyGetNum)
        {          
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
            return;
        }
        LevelupfundCGMessage.CG_Active_LevelUpFund();
    }

    public void OnChargeBtnClick()
    {
        // While recharge is locked, shows that function's click tip instead of opening the
        // recharge panel.
        if (!RoleDataCenter.IsFunctionOpened((int)EmFunction.Recharge))
        {
            NewFunctionTemplateVO temp = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmFunction.Recharge);
            MUtils.ShowNotice(StormLocalization.Get(temp.clickTips));
            return;
        }
        UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel);
    }

}

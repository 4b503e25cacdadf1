/*
 * Panel that shows the first-recharge gift plus either a go-recharge button or a claim-gift
 * button, refreshed whenever first-recharge data arrives. Opening subscribes
 * UpdateFirstRechargeInfo to FIRST_RECHARGE_DATA and also calls it at once; closing removes that
 * same callback. The gift contents come from the constant template's firstRecharge item, whose
 * useID names the gift template shown in the grid.
 */
using EnumInTable;
using UnityEngine;
using StaticDataEnum;

public class UIFirstRechargePanel : UIPanelCtrlBase
{
    public AwardGridCtrl awardGrid;
    public UIButton btnRecharge;
    public UIButton btnGetGiftBag;

    #region 生命周期

    protected override void _OnOpen(params object[] obj)
    {
        RequestDataFromDataCenter(true);
        UpdateFirstRechargeInfo();
    }

    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
    }

    #endregion

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.FIRST_RECHARGE_DATA, UpdateFirstRechargeInfo);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.FIRST_RECHARGE_DATA, UpdateFirstRechargeInfo);
        }
    }

    public void UpdateFirstRechargeInfo(params object[] paras)
    {
        // This is a one-shot flag: the into-bag animation plays once, and clearing the flag stops
        // later refreshes from replaying it.
        if (ChargeDataCenter.canPlayFirstRechargeReward)
        {
            awardGrid.PlayItemIntoBagAnimation();
            ChargeDataCenter.canPlayFirstRechargeReward = false;
        }

        int templateId = StaticDataCenter.GetConstVO().firstRecharge;
        ItemTemplateVO itemTemp = StaticDataCenter.GetItemTemplateVO(templateId);
        // When the item template lookup returns null, the grid keeps its previous contents.
        if (itemTemp != null)
        {
            giftTemplateVO giftTemp = giftTemplateVODataCenter.GetTemplateVO(itemTemp.useID);
            awardGrid.ShowGiftItem(giftTemp);
        }

        GC_Charge_First_Msg msg = ChargeDataCenter.GetFirstRechargeInfo();
        if (msg != null)//显示按钮
        {
            // chargeFirst is read with the month-card status values. Only NOT_GET, meaning earned
            // but unclaimed, shows the claim button. NOT_BUY and ALREADY_GET both offer recharge,
            // and other values change neither button.
            switch ((EmMonthCardStatus)msg.chargeFirst)
            {
                case EmMonthCardStatus.NOT_BUY:
                    btnRecharge.gameObject.SetActive(true);
                    btnGetGiftBag.gameObject.SetActive(false);
                    break;

                case EmMonthCardStatus.NOT_GET:
                    btnRecharge.gameObject.SetActive(false);
                    btnGetGiftBag.gameObject.SetActive(true);
                    break;

                case EmMonthCardStatus.ALREADY_GET:
                    btnRecharge.gameObject.SetActive(true);
                    btnGetGiftBag.gameObject.SetActive(false);
                    break;
            }
        }
    }

    public void OnGotoRechargePanelClick()
    {
        // The panel closes first, so it is gone even when the charge function is locked and only a
        // notice appears.
        CloseClick();
        if (!RoleDataCenter.IsFunctionOpened((int)EmNewFuncType.Charge))
        {
            NewFunctionTemplateVO newFuncOpenVO = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmNewFuncType.Charge);
            MUtils.ShowNotice(StormLocalization.Get(newFuncOpenVO.clickTips), null, null);
            return;
        }

        UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel);
    }

    public void OnGetGiftBagClick()
    {
        // Only sends the claim request. This panel changes its buttons only through
        // UpdateFirstRechargeInfo.
        ChargeCGMessage.CG_Charge_First_Draw();
    }
}

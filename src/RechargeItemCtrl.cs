/*
 * Fills one recharge grid cell from a RechargeItemData and routes its button press either to a
 * month-card claim or to a purchase flow. SetInfo branches first on whether the template is a
 * month card (isMonthCard > 0) and then on the player's month-card status.
 * OnBtnRechargeOrGetAwardClick walks the same status table to decide what a press does.
 * RechargeItemData carries the template, the optional month-card record and a first-recharge flag,
 * and its CompareTo gives the order cells are sorted in.
 */
using UnityEngine;
using StaticDataEnum;
using EnumInTable;
using System;

public class RechargeItemCtrl : UISuperGridItemCtrl
{
    public UIImageCtrl imgIcon;
    public UILabel lblDes;
    public UILabel lblPrice;
    public UILabel lblRemainDays;
    public UILabel lblImmediatlyGet;
    public UIButton btnBuy;
    public UIButton btnGetReward;
    public UIButton btnAlreadyGetReward;
    public UIButton btnContinueCharge;
    public GameObject objRecommonedTips;
    public GameObject objFirstRechargeTips;

    /// <summary>
    /// SetInfo fills this by casting the grid info's mDataBase. The click handler reads the item
    /// passed to it, not this field.
    /// </summary>
    public RechargeItemData rechargeItemData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // This is a direct cast, so mDataBase must hold a RechargeItemData or an
        // InvalidCastException is thrown.
        rechargeItemData = (RechargeItemData)data.mDataBase;

        imgIcon.SetImage(rechargeItemData.chargeTempVO.iconID);

        objRecommonedTips.gameObject.SetActive(rechargeItemData.chargeTempVO.isRecommoned);

        if (rechargeItemData.chargeTempVO.isMonthCard > 0)
        {
            lblPrice.text = string.Format(StormLocalization.Get("MonthCard{0}Money"), rechargeItemData.chargeTempVO.chargeRmb);
            objFirstRechargeTips.gameObject.SetActive(false);

            // The total is the purchase award plus 30 days of daily grants. For example, awardNum
            // 300 and monthCardDailyGet 100 display 3300. The number is wrapped in the label's
            // [5eff19]...[-] color tag.
            lblDes.text = string.Format(StormLocalization.Get("MonthCard_Charge_Total_Get{0}Diamond"), string.Format("[5eff19] {0} [-]", rechargeItemData.chargeTempVO.awardNum + rechargeItemData.chargeTempVO.monthCardDailyGet*30));
            // The remaining-days text is cleared here, so only the NOT_GET and ALREADY_GET
            // branches fill it.
            lblRemainDays.text = string.Empty;
            if (rechargeItemData.monthCardInfo == null)//没有买过任何月卡
            {
                btnBuy.gameObject.SetActive(true);
                lblPrice.gameObject.SetActive(true);
                btnGetReward.gameObject.SetActive(false);
                btnAlreadyGetReward.gameObject.SetActive(false);
                btnContinueCharge.gameObject.SetActive(false);
                lblImmediatlyGet.text = string.Format(StormLocalization.Get("Charge_CanGet{0}Diamond"), rechargeItemData.chargeTempVO.awardNum);
            }
            else//买过
            {
                // An unknown status leaves button visibility as an earlier SetInfo call on this
                // cell set it.
                switch ((EmMonthCardStatus)rechargeItemData.monthCardInfo.status)
                {
                    case EmMonthCardStatus.NOT_BUY:
                        btnBuy.gameObject.SetActive(true);
                        lblPrice.gameObject.SetActive(true);
                        btnGetReward.gameObject.SetActive(false);
                        btnAlreadyGetReward.gameObject.SetActive(false);
                        btnContinueCharge.gameObject.SetActive(false);
                        lblImmediatlyGet.text = string.Format(StormLocalization.Get("Charge_CanGet{0}Diamond"), rechargeItemData.chargeTempVO.awardNum);
                        break;
                    case EmMonthCardStatus.NOT_GET:
                        lblRemainDays.text = string.Format(StormLocalization.Get("Charge_Left{0}Days"), rechargeItemData.monthCardInfo.leftDays);
                        btnBuy.gameObject.SetActive(false);
                        lblPrice.gameObject.SetActive(true);
                        btnGetReward.gameObject.SetActive(true);
                        btnAlreadyGetReward.gameObject.SetActive(false);
                        btnContinueCharge.gameObject.SetActive(false);
                        // With a claim pending, the immediate-gain text is blanked, because a
                        // press claims the grant instead of buying.
                        lblImmediatlyGet.text = string.Empty;
                        break;
                    case EmMonthCardStatus.ALREADY_GET:
                        lblRemainDays.text = string.Format(StormLocalization.Get("Charge_Left{0}Days"), rechargeItemData.monthCardInfo.leftDays);
                        lblPrice.gameObject.SetActive(true);
                        btnBuy.gameObject.SetActive(false);
                        btnGetReward.gameObject.SetActive(false);
                        bool canContinue = ChargeDataCenter.canContinueCharge(rechargeItemData.monthCardInfo);
                        btnAlreadyGetReward.gameObject.SetActive(!canContinue);
                        btnContinueCharge.gameObject.SetActive(canContinue);
                        // Only a renewable card advertises the purchase award again.
                        if (canContinue)
                        {
                            lblImmediatlyGet.text = string.Format(StormLocalization.Get("Charge_CanGet{0}Diamond"), rechargeItemData.chargeTempVO.awardNum);
                        }
                        else
                        {
                            lblImmediatlyGet.text = string.Empty;
                        }
                        
                        break;
                    default:
                        break;
                }
            }
        }
        else
        {
            lblPrice.text = string.Format(StormLocalization.Get("NormalCharge{0}Money"), rechargeItemData.chargeTempVO.chargeRmb);
            lblImmediatlyGet.text = string.Format(StormLocalization.Get("Charge_CanGet{0}Diamond"), rechargeItemData.chargeTempVO.awardNum);
            btnContinueCharge.gameObject.SetActive(false);
            const string strColor = "5eff19";
            // isGet is false when no ChargeFirstDoubleInfo matched this template's statusID. In
            // that case the firstGive bonus and the first-recharge tip are shown; otherwise
            // notFirstGive is shown and the tip is hidden.
            if (rechargeItemData.isGet == false)
            {
                lblDes.text = string.Format(StormLocalization.Get("Charge_FirstReturn{0}Diamond"), string.Format("[{0}] {1} [-]", strColor, rechargeItemData.chargeTempVO.firstGive));
                objFirstRechargeTips.gameObject.SetActive(true);
            }
            else
            {
                lblDes.text = string.Format(StormLocalization.Get("Charge_Return_Extra{0}Diamond"), string.Format("[{0}] {1} [-]", strColor, rechargeItemData.chargeTempVO.notFirstGive));
                objFirstRechargeTips.gameObject.SetActive(false);
            }

            // An ordinary charge always shows the buy button, whatever the first-recharge state.
            btnBuy.gameObject.SetActive(true);
            lblRemainDays.text = string.Empty;
            lblPrice.gameObject.SetActive(true);
            btnGetReward.gameObject.SetActive(false);
            btnAlreadyGetReward.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reads the cell passed in, not this instance's data, and does nothing when that cell has no
    /// data or no template.
    /// </summary>
    public void OnBtnRechargeOrGetAwardClick(RechargeItemCtrl item)
    {
        if (item.rechargeItemData != null && item.rechargeItemData.chargeTempVO != null)
        {
            int monthCardBuyNum = constantTemplateVODataCenter.GetTemplateVO(1, true).monthCardBuyNum;
            // This stays false for NOT_GET, which sends the claim instead, and for unknown
            // statuses, so those presses buy nothing.
            bool canRecharge = false;
            if (item.rechargeItemData.chargeTempVO.isMonthCard > 0)
            { 
                if (item.rechargeItemData.monthCardInfo == null)//没有买过任何月卡
                {
                    canRecharge = true;
                }
                else//买过
                {
                    switch ((EmMonthCardStatus)item.rechargeItemData.monthCardInfo.status)
                    {
                        case EmMonthCardStatus.NOT_BUY:
                            canRecharge = true;
                            break;
                        case EmMonthCardStatus.NOT_GET:
                            MonthCardCGMessage.CG_Get_MonthCard(item.rechargeItemData.chargeTempVO.ID);
                            break;
                        case EmMonthCardStatus.ALREADY_GET:
                            // An already-claimed card is bought again only when renewal is
                            // allowed.
                            canRecharge = ChargeDataCenter.canContinueCharge(item.rechargeItemData.monthCardInfo);
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                canRecharge = true;
            }

            if(canRecharge)
            {
                // Two GM switches pick the payment flow. When neither GM_2NDPARTYCHECKOUT nor
                // GM_DEVELOPER_2NDPARTYCHECKOUT is turned off, the JuHePanel chooser opens with
                // the template. If either one is off, SDKRecharge runs directly.
                if(!FunctionOpenMgr.CheckFunctionOffByGM((int)EmFunctionID.GM_2NDPARTYCHECKOUT)) 
                {
                	if(!FunctionOpenMgr.CheckFunctionOffByGM((int)EmFunctionID.GM_DEVELOPER_2NDPARTYCHECKOUT))
                	{
                		// The chooser panel is opened by name through the global panel manager and
                		// then given the template to charge.
                		JuheChoosePanel juheChoosePanel = UIPanelManagerGlobal.GetInstance().OpenPanel("JuHePanel") as JuheChoosePanel;
                	    juheChoosePanel.SetChargeTmpl(item.rechargeItemData.chargeTempVO);
                	}else
                	{
                		RechargeManager.GetInstance().SDKRecharge(item.rechargeItemData.chargeTempVO);
                	}
                }else
                {
                	RechargeManager.GetInstance().SDKRecharge(item.rechargeItemData.chargeTempVO);
                }				
            }
        }
    }
}

/// <summary>
/// Per-cell data. isGet only matters for non-month-card templates, and monthCardInfo stays null
/// when no matching record exists.
/// </summary>
public class RechargeItemData : IComparable
{
    public bool isGet;//是否已领取奖励
    public ChargeTemplateVO chargeTempVO;
    public MonthCardInfo monthCardInfo;

    /// <summary>
    /// Month cards sort before ordinary charges: the higher isMonthCard value comes first through
    /// the negated comparison, and ties go by ascending template ID. For example, isMonthCard 2
    /// against 1 returns -1, so the 2 precedes the 1. Two ordinary items with IDs 5 and 3 put 3
    /// first.
    /// </summary>
    public int CompareTo(object obj)
    {
        // obj must be a RechargeItemData. Another type throws InvalidCastException, and a null obj
        // throws when target is dereferenced.
        RechargeItemData target = (RechargeItemData)obj;
        if (this.chargeTempVO.isMonthCard != target.chargeTempVO.isMonthCard)
        {
            return -1 * this.chargeTempVO.isMonthCard.CompareTo(target.chargeTempVO.isMonthCard);
        }
        else
        {
            if (this.chargeTempVO.ID != target.chargeTempVO.ID)
            {
                return this.chargeTempVO.ID.CompareTo(target.chargeTempVO.ID);
            }
            else
            {
                // Items with the same kind and the same template ID compare as equal.
                return 0;
            }
        }
    }
}

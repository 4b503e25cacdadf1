/*
 * Renders one month-card slot from a charge template and the player's month-card record, toggling
 * the buy, claim, continue-buy and status widgets, and handles the slot's claim and recharge
 * clicks. SetInfo must run before OnBtnGetRewardClick, because the claim sends the stored
 * template's ID. A null record and the NOT_BUY status produce the same buy layout. NOT_GET shows
 * the claim button and the remaining days. ALREADY_GET shows either the already-claimed marker or
 * the continue-buy button, as ChargeDataCenter.canContinueCharge decides. A template with
 * isMonthCard 2 ends with the remaining-days and continue-buy widgets hidden, whatever the status
 * branch did.
 */
using UnityEngine;
using EnumInTable;
using StaticDataEnum;

public class MonthCardItemCtrl : MonoBehaviour
{
	public UILabel lblDes;
    public UILabel lblImmediatlyGet;
    public UILabel lblRemainDays;
    public GameObject objAlreadyGetRewardNotice;
    public UIButton btnContinueBuy;
    public UIButton btnBuy;
    public UIButton btnGetReward;
    public GameObject objAlreadyGetReward;
    public GameObject objRemainDays;
    public GameObject objchargeNotice;
    public GameObject objKoreaAndroidTitle;
    public GameObject objKoreaIOSTitle;
    
    /// <summary>
    /// These hold the last values passed to SetInfo. OnBtnGetRewardClick reads chargeTempVO and
    /// does nothing while it is still null.
    /// </summary>
    public ChargeTemplateVO chargeTempVO;
    public MonthCardInfo monthCardInfo;

    public void SetInfo(ChargeTemplateVO chargeTemp, MonthCardInfo monCardInfo)
    {
        chargeTempVO = chargeTemp;
        monthCardInfo = monCardInfo;

        // The daily grant is shown as a bare number with no localized wrapper.
        lblDes.text = chargeTempVO.monthCardDailyGet.ToString();

        // Both region title objects are hidden on every call, and nothing in this class shows them
        // again.
        objKoreaAndroidTitle.SetActive(false);
        objKoreaIOSTitle.SetActive(false);
		
        if (monthCardInfo == null)//没有买过任何月卡
        {
            objAlreadyGetRewardNotice.SetActive(false);
            btnBuy.gameObject.SetActive(true);
            btnGetReward.gameObject.SetActive(false);
            objAlreadyGetReward.SetActive(false);
            objRemainDays.SetActive(false);
            objchargeNotice.SetActive(true);
            lblImmediatlyGet.text = string.Format(StormLocalization.Get("MonthCard_Charge_Get_Coin"), chargeTempVO.awardNum);            
            btnContinueBuy.gameObject.SetActive(false);
        }
        else//买过
        {
            // A status outside the three cases falls to default, which changes no button or
            // notice. Those objects keep the state an earlier SetInfo left; only the description
            // and the region titles are refreshed.
            switch ((EmMonthCardStatus)monthCardInfo.status)
            {
                case EmMonthCardStatus.NOT_BUY:
                    objAlreadyGetRewardNotice.SetActive(false);
                    btnBuy.gameObject.SetActive(true);
                    btnGetReward.gameObject.SetActive(false);
                    objAlreadyGetReward.SetActive(false);
                    objRemainDays.SetActive(false);
                    objchargeNotice.SetActive(true);
                    lblImmediatlyGet.text = string.Format(StormLocalization.Get("MonthCard_Charge_Get_Coin"), chargeTempVO.awardNum);
                    btnContinueBuy.gameObject.SetActive(false);
                    break;
                case EmMonthCardStatus.NOT_GET:
                    objAlreadyGetRewardNotice.SetActive(false);
                    lblRemainDays.text = string.Format(StormLocalization.Get("MonthCard_remain{0}Days"), monthCardInfo.leftDays);
                    btnBuy.gameObject.SetActive(false);
                    btnGetReward.gameObject.SetActive(true);
                    objAlreadyGetReward.SetActive(false);
                    objRemainDays.SetActive(true);
                    objchargeNotice.SetActive(false);
                    btnContinueBuy.gameObject.SetActive(false);
                    break;
                case EmMonthCardStatus.ALREADY_GET:
                    objAlreadyGetRewardNotice.SetActive(true);
                    lblRemainDays.text = string.Format(StormLocalization.Get("MonthCard_remain{0}Days"), monthCardInfo.leftDays);
                    btnBuy.gameObject.SetActive(false);
                    btnGetReward.gameObject.SetActive(false);
                    // Exactly one of the already-claimed marker and the continue-buy button ends
                    // up active, chosen by whether renewal is allowed.
                    bool canContinue = ChargeDataCenter.canContinueCharge(monthCardInfo);
                    objAlreadyGetReward.SetActive(!canContinue);
                    objRemainDays.SetActive(true);
                    objchargeNotice.SetActive(false);
                    btnContinueBuy.gameObject.SetActive(canContinue);
                    break;
                default:
                    break;
            }
        }

        // This runs after the status switch so that it overrides it. For example, an ALREADY_GET
        // card with canContinue true still ends with its continue button hidden when isMonthCard
        // is 2.
        if (chargeTemp.isMonthCard == 2)
        {
            objRemainDays.gameObject.SetActive(false);
            btnContinueBuy.gameObject.SetActive(false);
        }
    }

    public void OnBtnGetRewardClick()
    {
        // isMonthCard > 0 marks a month-card template, so an ordinary charge template sends no
        // claim.
        if (chargeTempVO != null && chargeTempVO.isMonthCard > 0)
        {
            MonthCardCGMessage.CG_Get_MonthCard(chargeTempVO.ID);
        }
    }

    public void OnBtnRechargeClick()
    {
        // While the charge function is locked, the template's clickTips text is shown as a notice
        // and the recharge panel stays closed.
        if (!RoleDataCenter.IsFunctionOpened((int)EmNewFuncType.Charge))
        {
            NewFunctionTemplateVO newFuncOpenVO = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmNewFuncType.Charge);
            MUtils.ShowNotice(StormLocalization.Get(newFuncOpenVO.clickTips), null, null);
            return;
        }

        UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel);
    }
}

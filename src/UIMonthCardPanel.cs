/*
 * Panel with two fixed month-card slots, filled from the first two month-card templates in the
 * charge status list. UpdateMonthCard is registered for MONTH_CARD_DATA while the panel is open
 * and removed on close. Each slot is matched to the player's record by rechargeId equal to the
 * template's statusID.
 */
using System.Collections.Generic;
using EnumInTable;

public class UIMonthCardPanel : UIPanelCtrlBase
{
	/// <summary>
	/// This slot takes the first month-card template met in list order, and the next field takes
	/// the second. The 25 and 50 in the names are not checked against the templates.
	/// </summary>
	public MonthCardItemCtrl monthcardCtrl25;
    public MonthCardItemCtrl monthcardCtrl50;

    #region 生命周期

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        RequestDataFromDataCenter(true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        RequestDataFromDataCenter(false);
    }

    #endregion

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.MONTH_CARD_DATA, UpdateMonthCard);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.MONTH_CARD_DATA, UpdateMonthCard);
        }
    }

    public void UpdateMonthCard(params object[] paras)
    {
        List<MonthCardInfo> monthInfoList = ChargeDataCenter.GetMonthCardInfo();

        bool hasMonthcard25 = false;
        bool hasMonthcard50 = false;

        List<ChargeTemplateVO> chargeStatusTempVOList = ChargeDataCenter.GetChargeStatusTempData();
        foreach (ChargeTemplateVO temp in chargeStatusTempVOList)
        {
            // Ordinary charges skip both slots. Month-card templates after the second one are
            // ignored.
            if (temp.isMonthCard > 0)
            {
                if (hasMonthcard25 == false)
                {
                    // The slot is first set with a null record, so it shows the not-bought layout
                    // when nothing matches. A matching MonthCardInfo then renders it again with
                    // that record, and the first match wins.
                    monthcardCtrl25.SetInfo(temp, null);

                    foreach (MonthCardInfo info in monthInfoList)
                    {
                        if (info.rechargeId == temp.statusID)
                        {
                            monthcardCtrl25.SetInfo(temp, info);
                            break;
                        }
                    }

                    hasMonthcard25 = true;
                }
                else if (hasMonthcard50 == false)
                {
                    monthcardCtrl50.SetInfo(temp, null);

                    foreach (MonthCardInfo info in monthInfoList)
                    {
                        if (info.rechargeId == temp.statusID)
                        {
                            monthcardCtrl50.SetInfo(temp, info);
                            break;
                        }
                    }

                    hasMonthcard50 = true;
                }
            }
        }
    }
}

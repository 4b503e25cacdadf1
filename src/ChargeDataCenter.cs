/*
 * Keeps the client's copy of recharge-related server state: the limited-time best-sell offer,
 * first-recharge status, first-recharge double entries and month cards. Each Receive or Update
 * method stores what the server sent and then calls DynamicDataCenter.ReceiveData with a data type
 * so listeners can refresh. The Get methods hand back the stored objects and lists themselves, not
 * copies. Update methods replace one entry by its id, and month cards are kept only when a status
 * template exists for their recharge id. RemoveAllDatas resets the stored state.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ChargeDataCenter
{
    public const int APPSTORE = 1;
    public const int ANDROID = 2;

    private static GC_Charge_First_Msg firstRechargeInfo;

    /// <summary>
    /// Realtime in seconds when bestSellData arrived; IsFitToShowBestSellOpen subtracts it from the
    /// current realtime to count down the server's remaining time.
    /// </summary>
    public static float GetBestSellDataServerTime;
    public static GC_Get_SeckillCharge_Msg bestSellData;

    public static bool canPlayFirstRechargeReward = false; 

    private static List<ChargeFirstDoubleInfo> chargeFirstDouble = new List<ChargeFirstDoubleInfo>();

    private static List<MonthCardInfo> monthCardList = new List<MonthCardInfo>();
    public static int DayHaveSec = 86400;
	public static bool IsFitToShowBestSellOpen()
	{
	    if(bestSellData==null)
	    {
	        return false;
	    }
        // Elapsed time since the offer arrived, in milliseconds: 3.5 s elapsed gives 3500, so a
        // surplustime of 5000 leaves 1500 and the offer still shows.
        long deltaTime = (long)((Time.realtimeSinceStartup - GetBestSellDataServerTime) * 1000);
        long suplusTime = (long)bestSellData.surplustime - deltaTime;
	    if (bestSellData.seckillid.Equals(-1) || suplusTime <= 0 || bestSellData.status == 3)
	    {
	        return false;
	    }
	    return true;
	}

    public static void ReceiveBestSellInfo(GC_Get_SeckillCharge_Msg info)
    {
        bestSellData = info;
        GetBestSellDataServerTime = Time.realtimeSinceStartup;
        DynamicDataCenter.ReceiveData(EmDataType.BESTSELLINFO);
    }

    public static void ReceiveBestSellRewardResult(GC_Get_SeckillReward_Msg info)
    {
        DynamicDataCenter.ReceiveData(EmDataType.BESTSELLREWARD);
    }

    public static void ReceiveFirstRechargeInfo(GC_Charge_First_Msg info)
    {
        // The check runs before firstRechargeInfo is overwritten below. The flag is raised only on
        // the step from IN_CHARGE to GET_ED status, and it stays set until RemoveAllDatas clears
        // it.
        if (firstRechargeInfo!=null && firstRechargeInfo.chargeFirst == (int)emFirstCharge.IN_CHARGE_STATUS && info.chargeFirst == (int)emFirstCharge.GET_ED_STATUS)
        {
            canPlayFirstRechargeReward = true;
        }
        firstRechargeInfo = info;
        DynamicDataCenter.ReceiveData(EmDataType.FIRST_RECHARGE_DATA);
        RedPointManager.GetInstance().FirstRechargeCanGet();
        if (MainCityUIPanel.instance != null)
        {
            MainCityUIPanel.instance.ResetTopBtnGroup();
        }
    }

    public static GC_Charge_First_Msg GetFirstRechargeInfo()
    {
        return firstRechargeInfo;
    }

    public static void ReceiveFirstRechargeDoubleInfo(GC_Charge_First_Double_Msg info)
    {
        chargeFirstDouble = info.chargeFirstDoubleList;
        DynamicDataCenter.ReceiveData(EmDataType.FIRST_RECHARGE_DOUBLE_DATA);
    }

    public static void UpdateFirstRechargeDoubleInfo(GC_Update_Charge_First_Double_Msg info)
    {
        // The break is needed because continuing a foreach after removing from the list would
        // throw. Any existing entry with the same chargeId is replaced, and the new entry goes to
        // the end.
        foreach (var item in chargeFirstDouble)
        {
            if (item.chargeId == info.chargeFirstDouble.chargeId)
            {
                chargeFirstDouble.Remove(item);
                break;
            }
        }
        chargeFirstDouble.Add(info.chargeFirstDouble);
        DynamicDataCenter.ReceiveData(EmDataType.FIRST_RECHARGE_DOUBLE_DATA);
    }

    public static List<ChargeFirstDoubleInfo> GetFirstRechargeDoubleInfo()
    {
        return chargeFirstDouble;
    }

	public static void ReceiveMonthCardInfo(GC_Show_MonthCard_Info_Msg info)
	{
		monthCardList.Clear();
		foreach (var item in info.monthCardList)
		{
			// Cards whose recharge id has no status template are dropped.
			if (ChargeStatusTemplateVODataCenter.GetTemplateVO(item.rechargeId) != null)
			{
				monthCardList.Add(item);
			}
		}
		DynamicDataCenter.ReceiveData(EmDataType.MONTH_CARD_DATA);
	}

    public static void UpdateMonthCardInfo(GC_Update_MonthCard_Info_Msg info)
    {
        foreach (var item in monthCardList)
        {
            if (item.rechargeId == info.monthCardList.rechargeId)
            {
                monthCardList.Remove(item);
                break;
            }
        }
		// The old entry has already been removed, so an update for a card without a status
		// template drops that card from the list.
		if (ChargeStatusTemplateVODataCenter.GetTemplateVO(info.monthCardList.rechargeId) != null)
		{
			monthCardList.Add(info.monthCardList);
		}
        NotificationManager.GetInstance().NotifySignIn();
        DynamicDataCenter.ReceiveData(EmDataType.MONTH_CARD_DATA);
    }

    public static List<MonthCardInfo> GetMonthCardInfo()
    {
        return monthCardList;
    }

    public static void RemoveAllDatas()
    { 
		bestSellData = null;
        canPlayFirstRechargeReward = false;
        firstRechargeInfo = null;
        if (chargeFirstDouble != null)
        {
            chargeFirstDouble.Clear();
        }
        if (monthCardList != null)
        {
            monthCardList.Clear();
        }
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.MONTH_CARD_DATA);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.BESTSELLINFO);
    }

    /// <summary>
    /// Returns 0 when no first-recharge message has arrived yet.
    /// </summary>
    public static int GetFirstChargeStatus()
    {
        if (firstRechargeInfo == null)
        {
            return 0;
        }
        return firstRechargeInfo.chargeFirst;
    }

    public static List<ChargeTemplateVO> GetChargeStatusTempData()
    {
        List<ChargeTemplateVO> result = new List<ChargeTemplateVO>();
        foreach (var item in ChargeTemplateVODataCenter.instance.array)
        {
            // Keeps only charge templates for the current app id, and of those only ones whose
            // statusID has a status template; order follows the template array.
            if (item.platform != DownloadManager.AppId)
            {
                continue;
            }
            if (ChargeStatusTemplateVODataCenter.GetTemplateVO(item.statusID) != null)
            {
                result.Add(item);
            }
        }
        return result;
    }

    public static bool canContinueCharge(this MonthCardInfo monthCardInfo)
    {
        constantTemplateVO constantData = constantTemplateVODataCenter.GetTemplateVO(1, true);
        int maxMonthCardBuyNum = constantData.monthCardBuyNum;
        // Integer division counts whole 30-day blocks left. With leftDays 45 and a limit of 3, the
        // check is 1 + 2 = 3, so buying is allowed; with leftDays 60 it is 4, so buying is
        // refused. A limit of 0 always allows.
        if (monthCardInfo.leftDays / 30 + 2 <= maxMonthCardBuyNum || maxMonthCardBuyNum == 0)
        {
            return true;
        }
        return false;
    }
}

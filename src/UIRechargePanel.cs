/*
 * Main recharge panel. It builds one RechargeItemData per charge template the player's VIP level
 * allows, sorts the list and hands it to the grid, and rebuilds it on player-info,
 * first-recharge-double and month-card updates while open. On three platform types with a platform
 * controller present, it instead starts the SDK payment and schedules its own close, skipping
 * every subscription. An optional first open argument names a panel to open after this one closes.
 */
using System.Collections.Generic;
using UnityEngine;
using StaticDataEnum;
using EnumInTable;

public class UIRechargePanel : UIPanelCtrlBase
{
    public VipScoreCtrl scoreCtrl;
    public GameObject prefabChargeItem;
    public UISuperGrid gridCharge;
    public string closeWillOpenPanel;
	
	#region 生命周期

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        BasePlatform platformCtrl = PlatformManager.GetInstance().GetCurrentPlatformController();
        // The early return skips RequestDataFromDataCenter, so nothing is subscribed on these
        // platforms.
        if(Main.platformType == (int)PlatformType.DUOWAN || Main.platformType == (int)PlatformType.TAOYOUTEC || Main.platformType == (int)PlatformType.AOZHOUPINGTAI)
        {
            if(platformCtrl != null)
            {
                EFUNFUNGameSDK.Pay();
                // The panel closes itself through a named schedule entry, with 500 passed as the
                // schedule's delay argument.
                TimerSchedule.GetInstance().AddSchedule("UIRechargePanel_Efunfun_close",
                        delegate
                        {
                            this.CloseClick();
                        },
                        500);
                return;
            }
        }
        if (obj != null && obj.Length>0)
        {
            // obj[0] must be a string panel name; any other type throws InvalidCastException.
            closeWillOpenPanel = (string)obj[0];
        }
        else
        {
            // The name is reset on each open, so one from an earlier open does not carry over.
            closeWillOpenPanel = string.Empty;
        }
        RequestDataFromDataCenter(true);

        // When the GM recommend function is off, the VIP score widget is hidden, and nothing here
        // shows it again.
        if (FunctionOpenMgr.CheckFunctionOffByGM((int)EmFunctionID.GM_RECHARGERECOMEND))
        {
            scoreCtrl.gameObject.SetActive(false);
        }
    }
    

    protected override void _OnClose()
    {
        base._OnClose();
        RequestDataFromDataCenter(false);

        if (!string.IsNullOrEmpty(closeWillOpenPanel))
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel(closeWillOpenPanel);
        }
    }

    #endregion

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateVipInfo);
            DynamicDataCenter.RequestData(EmDataType.FIRST_RECHARGE_DOUBLE_DATA, UpdateRecharge);
            DynamicDataCenter.RequestData(EmDataType.MONTH_CARD_DATA, UpdateRecharge);
            // The direct call fills the grid at once instead of waiting for a callback. Both data
            // types route into the same UpdateRecharge.
            UpdateRecharge();
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateVipInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.FIRST_RECHARGE_DOUBLE_DATA, UpdateRecharge);
            DynamicDataCenter.RemoveCallBack(EmDataType.MONTH_CARD_DATA, UpdateRecharge);
        }
    }

    #region 事件处理

    public void UpdateVipInfo(params object[] paras)
    {
        scoreCtrl.SetData();
        // A VIP change can alter which templates pass the vipLimit filter, so the item list is
        // rebuilt as well.
        UpdateRecharge(null);
    }

    #endregion

    /// <summary>
    /// 更新充值Item
    /// </summary>
    public void UpdateRecharge(params object[] paras)
    {
        List<ChargeFirstDoubleInfo> isFirstList = ChargeDataCenter.GetFirstRechargeDoubleInfo();
        List<MonthCardInfo> monInfoList = ChargeDataCenter.GetMonthCardInfo();
        List<RechargeItemData> chargeInfoList = new List<RechargeItemData>();
        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;

        List<ChargeTemplateVO> chargeStatusTempVOList = ChargeDataCenter.GetChargeStatusTempData();
        foreach (ChargeTemplateVO temp in chargeStatusTempVOList)
        {
            RechargeItemData itemData = new RechargeItemData();
            itemData.chargeTempVO = temp;
            // A month card takes the first MonthCardInfo whose rechargeId equals the template's
            // statusID, and stays null when none matches.
            if (temp.isMonthCard > 0)
            {
                if (monInfoList != null)
                {
                    foreach (MonthCardInfo info in monInfoList)
                    {
                        if (info.rechargeId == temp.statusID)
                        {
                            itemData.monthCardInfo = info;
                            break;
                        }
                    }
                }
            }
            else
            {
                // isGet becomes true when any ChargeFirstDoubleInfo has a chargeId equal to
                // statusID. RechargeItemCtrl then shows notFirstGive instead of firstGive.
                itemData.isGet = false;
                if (isFirstList != null)
                {
                    foreach (ChargeFirstDoubleInfo info in isFirstList)
                    {
                        if (info.chargeId == temp.statusID)
                        {
                            itemData.isGet = true;
                            break;
                        }
                    }
                }
            }

            // Templates whose vipLimit is above the player's level are dropped. For example, vipLv
            // 3 keeps vipLimit 3 and below and drops 4.
            if (vipLv >= itemData.chargeTempVO.vipLimit)
            {
                chargeInfoList.Add(itemData);
            }
        }
        Rank(ref chargeInfoList);
        gridCharge.SetInfoList(chargeInfoList, prefabChargeItem,false,false);
    }
    private void Rank(ref List<RechargeItemData> dataList)
    {
        if (dataList == null || dataList.Count == 0)
        {
            return;
        }
        // The sort range covers the whole list, from 0 to Count-1. The guard above avoids calling
        // it with an upper bound of -1.
        MUtils.QuickSort<RechargeItemData>(dataList, 0, dataList.Count - 1);
    }

    #region 按钮事件
    public void OnPreviewPrivillegeClick()
    {
        CloseClick();
        UIPanelManagerMainCity.GetInstance().OpenPanel("VipPanel");
    }
    #endregion
}

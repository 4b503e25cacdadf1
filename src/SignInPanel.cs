/*
 * Runs the sign-in screen. One record in SignInLogic.signInDataList shows the seven-day page, more
 * than one shows the thirty-day page, and none hides both. The static instance points at the open
 * panel until it closes. Opening, or resuming after a pause, calls SignInLogic.OnPanelOpened. The
 * tab control picks which record type the thirty-day page lists, and cell clicks either claim the
 * day or show reward tips. OnSignInSucceed lists the claimed day's template rewards in the common
 * reward panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class SignInPanel : UIPanelCtrlBase
{
    public static SignInPanel instance;

    private const int LUXURY_TAB_INDEX = 0;
    private const int NORMAL_TAB_INDEX = 1;

    //7日签到
    public GameObject sevenDaysPage;
    public SignIn7DaysItemCtrl[] days7ItemArray = new SignIn7DaysItemCtrl[7];
    public UILabel daysIn7;
    public GameObject secondDayReward; //2日达成7日签到的奖励
    public GameObject seventhDayReward; //7日达成7日签到的奖励 奖励
    public UIGrid sevenDaysGrid;
    public UIScrollView sevenDaysScrollView;

    //30日签到
    public GameObject thirthyDaysPage;
    public UILabel daysIn30;
    public UISuperGrid thirtyDaysGrid;
    public GameObject prefab30DaysItemCtrl;

    public UITabCtrl tabCtrl;
    public UIItemDetailTipsPanel myItemTipPanel;
    public UIButton rechargeBtn; //前往充值的按钮

    public UILabel tipLabel;

    int curSelectedTab;
    bool isPaused;

    protected override void _OnOpen(params object[] obj)
    {
        isPaused = false;

        instance = this;

        // Starting at -1 keeps OnTabSelected from ignoring tab 0 as already chosen.
        curSelectedTab = -1;
        tabCtrl.SelectTab(0);

        SignInLogic.OnPanelOpened();
        
    }

    protected override void _OnClose()
    {
        instance = null;    

    }

    protected override void _OnPause()
    {
        isPaused = true;
    }

    protected override void _OnResume()
    {
        // Only a resume that follows a pause reloads sign-in state.
        if (isPaused)
        {
            SignInLogic.OnPanelOpened();
        }

        isPaused = false;
    }

    public void SetPanelData()
    {
        List<SignInInfo> infoList = SignInLogic.signInDataList;
        if (infoList.Count == 1)
        {
            sevenDaysPage.SetActive(true);
            thirthyDaysPage.SetActive(false);

            SetSevenDaysPageData();
        }
        else if (infoList.Count > 1)
        {
            sevenDaysPage.SetActive(false);
            thirthyDaysPage.SetActive(true);

            SetThirtyDaysPageData();
        }
        else
        {
            sevenDaysPage.SetActive(false);
            thirthyDaysPage.SetActive(false);
        } 
    }

    public void SetSevenDaysPageData()
    {
        SignInInfo info = SignInLogic.signInDataList[0];
        int[] statusList = SignInLogic.PraseSignInfo(info);

        // One row per status entry, numbered from day 1, so days7ItemArray needs at least as many
        // rows as there are entries.
        for (int i = 0; i < statusList.Length; ++i)
        {
            days7ItemArray[i].SetData(i + 1, statusList[i]);
        }

        daysIn7.text = string.Format(StormLocalization.Get("SignIn_SignedDays"), SignInLogic.GetSignInDays(SignInLogic.SEVEN_DAYS_SIGN_IN));
        // Progress up to 2 shows the second-day bonus; anything beyond shows the seventh-day
        // bonus.
        secondDayReward.SetActive(info.progress <= 2);
        seventhDayReward.SetActive(info.progress > 2);

        // Scrolls the current day into view. Progress 3 moves two cell heights, and from progress
        // 6 upward the move stays at four cells.
        float moveY = 0;
        if (info.progress <= 5)
            moveY = sevenDaysGrid.cellHeight * (info.progress - 1);
        else
            moveY = sevenDaysGrid.cellHeight * 4;
        sevenDaysScrollView.ResetPosition();
        sevenDaysScrollView.MoveRelative(new Vector3(0, moveY));
    }

    public void SetThirtyDaysPageData()
    {
        SignInInfo info = null;

        //普通签到
        int signInType = -1;
        // The normal tab lists type 2 records and the luxury tab type 3. If neither tab matches,
        // the type stays -1 and no record is found.
        if (curSelectedTab == NORMAL_TAB_INDEX)
        {
            signInType = 2;
            tipLabel.text = StormLocalization.Get("SignIn_30DayNormalTip");
        }    
        //充值签到
        else if (curSelectedTab == LUXURY_TAB_INDEX)
        {
            signInType = 3;
            tipLabel.text = StormLocalization.Get("SignIn_30DayRechargeTip");
        }
        
        //查询对应类型的签到信息
        foreach (SignInInfo singInfo in SignInLogic.signInDataList) 
        {
            if (singInfo.type == signInType)
            {
                info = singInfo;
                break;
            }   
        }

        if (info != null)
        {
            daysIn30.text = string.Format(StormLocalization.Get("SignIn_SignedDays"), SignInLogic.GetSignInDays(signInType));

            //设置每日状态
            List<SignIn30DaysData> dataLs = new List<SignIn30DaysData>(30);
            // Each status becomes one cell with its day number from 1 and the record's type, which
            // the cell uses to pick normal or luxury rewards.
            int[] statusList = SignInLogic.PraseSignInfo(info);

            for (int i = 0; i < statusList.Length; ++i)
            {
                SignIn30DaysData data = new SignIn30DaysData();
                data.progress = info.progress;
                data.day = i + 1;
                data.status = statusList[i];
                data.type = signInType;
                dataLs.Add(data);
            }

            thirtyDaysGrid.SetInfoList<SignIn30DaysData>(dataLs, prefab30DaysItemCtrl, false, true);

            //滚动到当前可签到的那天
            int seleIndex = info.progress;
            // Progress is capped at 23 before 5 is added, so progress 10 selects item 15 and
            // progress 30 selects item 28.
            if (seleIndex > 23)
                seleIndex = 23;
            thirtyDaysGrid.SelectItem(seleIndex - 1 + 6);
        }

        // The click callback is set even when no matching record exists.
        thirtyDaysGrid.SetCallBackFunction(gameObject,"OnSignIn30DaysItemClicked",true);
    }

    public void RefreshPanel()
    {
        SetPanelData();
    }

    public void OnSignInSucceed(SignInInfo info)
    {
        if (info == null)
            return;

        // The shared reward list is cleared first so only this sign-in's items appear.
        CommonRewardPanel.Clear();

        if (info.type == SignInLogic.SEVEN_DAYS_SIGN_IN)
        {
            // The record's progress is used as the day number for the template lookup.
            Days7CheckinsTemplateVO temp = Days7CheckinsTemplateVODataCenter.GetTemplateVO(info.progress);
            if (temp != null)
            {
                CommonRewardPanel.NewItem(temp.itemType1, temp.itemId1, temp.item1);
                CommonRewardPanel.NewItem(temp.itemType2, temp.itemId2, temp.item2);
                CommonRewardPanel.NewItem(temp.itemType3, temp.itemId3, temp.item3);
            }
        }
        else
        {
            Days30CheckinsTemplateVO temp = Days30CheckinsTemplateVODataCenter.GetTemplateVO(info.progress);
            if (temp != null)
            {
                if (info.type == SignInLogic.NORMAL_SIGN_IN)
                {
                    CommonRewardPanel.NewItem(temp.itemType1, temp.itemId1, temp.item1); 
                }     
                else
                {
                    CommonRewardPanel.NewItem(temp.luxuryItemType1, temp.luxuryItemId1, temp.luxuryItem1);
                }
            }
        }

        CommonRewardPanel.ShowList(null);
    }

    public void OnTabSelected(int select)
    {
        if (select == curSelectedTab)
            return;

        curSelectedTab = select;

        SetPanelData();
    }

    public void OnSignIn30DaysItemClicked(SignIn30DaysItemCtrl ctrl)
    {
        //立即签到
        if (ctrl.myData == null)
            return;

        // Status 0 claims the day. Status 3 opens the tip panel with recharge enabled. Status 9
        // shows a plain popup for normal sign-in, or the tip panel with recharge disabled
        // otherwise. Any other status does nothing.
        switch (ctrl.myData.status) 
        {
            case 0:  //立即领取
                SignInLogic.SignedIn(ctrl.myData.type);
                break;
            case 3:

                myItemTipPanel.gameObject.SetActive(true);
                myItemTipPanel.OpenManually(ctrl.itemType, ctrl.itemId, ctrl.transform);
                rechargeBtn.isEnabled = true;
                break;
            case 9:
                if (ctrl.myData.type == SignInLogic.NORMAL_SIGN_IN)
                {
                    MUtils.ShowItemPoptips(ctrl.itemType, ctrl.itemId, ctrl.transform);
                }
                else
                {
                    myItemTipPanel.gameObject.SetActive(true);
                    myItemTipPanel.OpenManually(ctrl.itemType, ctrl.itemId, ctrl.transform);
                    rechargeBtn.isEnabled = false;
                }
                break; 
            default:
                break;
        }
    }

    public void OnRechargeBtnClicked()
    {
        // If the recharge function is locked, its template's click tip is shown instead; either
        // way the tip panel is then hidden.
        if (RoleDataCenter.IsFunctionOpened((int)EFunctionOpenType.Function_RechargePanel))
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel);
        }
        else
        {
            NewFunctionTemplateVO tempvo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EFunctionOpenType.Function_RechargePanel);
            if (tempvo != null)
            {
                UIPopTipsManager.PopText(StormLocalization.Get(tempvo.clickTips));
            }
        }

        myItemTipPanel.gameObject.SetActive(false);
    }
}

/*
 * Drives the club hub screen. It manages five button groups (top, bottom, left, right and the
 * equipment/ornament/title group), which are enabled, shown, looked up and folded together. It
 * also shows a one-shot announcement popup and offers entry points to the club battle, the dice
 * panel and club exit. On open it requests the club public info with OnClubInfoRequested as the
 * callback and removes that callback on close, so the announcement is only filled while the panel
 * is open. Lookups probe the groups in a fixed order and stop at the first group that claims the
 * function ID or name.
 */
using UnityEngine;


public class ClubMainUIPanel : UIPanelCtrlBase
{
    public FunctionBtnGroupCtrl topGroup;
    public FunctionBtnGroupCtrl bottomGroup;
    public FunctionBtnGroupCtrl leftGrup;
    public FunctionBtnGroupCtrl rightGroup;
    public FunctionBtnGroupCtrl equipOrnamnetGroup; //装备、首饰,称号按钮组
    public TweenRotation bottomFoldBtnRotation;


    public GameObject noticeGroup;
    public UILabel noticeText;
    public UILabel noticeAuthor;

    protected override void _OnOpen(params object[] obj)
    {
        DynamicDataCenter.RequestData(EmDataType.CLUB_PUBLIC_INFO, OnClubInfoRequested, true);
    }

    protected override void _OnResume()
    {

    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PUBLIC_INFO, OnClubInfoRequested);
    }

    protected override void _OnPause()
    {

    }


    /// <summary>
    /// Tries the groups in the order bottom, right, top, left, equip; the first group whose
    /// EnableBtn returns true ends the search, so if two groups share an ID only the first one in
    /// this order is changed, and nothing happens if no group claims the ID.
    /// </summary>
    public void EnableFunctionBtn(int functionID, bool bEnable, bool bShow)
    {
        if (bottomGroup.EnableBtn(functionID, bEnable, bShow))
        {
            return;
        }

        if (rightGroup.EnableBtn(functionID, bEnable, bShow))
        {
            return;
        }

        if (topGroup.EnableBtn(functionID, bEnable, bShow))
        {
            return;
        }

        if (leftGrup.EnableBtn(functionID, bEnable, bShow))
        {
            return;
        }

        if (equipOrnamnetGroup.EnableBtn(functionID, bEnable, bShow))
        {
            return;
        }
    }

    /// <summary>
    /// Uses the same bottom, right, top, left, equip order and first-match stop as
    /// EnableFunctionBtn.
    /// </summary>
    public void ShowFuncionBtn(int functionID, bool bShow)
    {
        if (bottomGroup.ShowBtn(functionID, bShow))
        {
            return;
        }

        if (rightGroup.ShowBtn(functionID, bShow))
        {
            return;
        }

        if (topGroup.ShowBtn(functionID, bShow))
        {
            return;
        }

        if (leftGrup.ShowBtn(functionID, bShow))
        {
            return;
        }

        if (equipOrnamnetGroup.ShowBtn(functionID, bShow))
        {
            return;
        }
    }

    /// <summary>
    /// This search starts with top and then bottom, unlike EnableFunctionBtn and ShowFuncionBtn, so
    /// with an ID present in both groups the button returned can be a different one from the button
    /// those methods change; returns null when no group has the ID.
    /// </summary>
    public FunctionBtnCtrl GetFunctionBtn(int founctionID)
    {
        FunctionBtnCtrl ctrl = null;

        ctrl = topGroup.GetFunctionBtn(founctionID);

        if (ctrl != null)
        {
            return ctrl;
        }

        ctrl = bottomGroup.GetFunctionBtn(founctionID);

        if (ctrl != null)
        {
            return ctrl;
        }

        ctrl = rightGroup.GetFunctionBtn(founctionID);

        if (ctrl != null)
        {
            return ctrl;
        }

        ctrl = leftGrup.GetFunctionBtn(founctionID);

        if (ctrl != null)
        {
            return ctrl;
        }

        ctrl = equipOrnamnetGroup.GetFunctionBtn(founctionID);

        if (ctrl != null)
        {
            return ctrl;
        }

        return null;
    }

    /// <summary>
    /// Same top, bottom, right, left, equip order as GetFunctionBtn, matching by enum name instead
    /// of ID; returns null when no group has it.
    /// </summary>
    public FunctionBtnCtrl GetFunctionBtnByName(EmFunctionBtnName btnName)
    {
        FunctionBtnCtrl ctrl = null;

        ctrl = topGroup.GetFunctionBtnByName(btnName);

        if (ctrl != null)
        {
            return ctrl;
        }

        ctrl = bottomGroup.GetFunctionBtnByName(btnName);

        if (ctrl != null)
        {
            return ctrl;
        }

        ctrl = rightGroup.GetFunctionBtnByName(btnName);

        if (ctrl != null)
        {
            return ctrl;
        }

        ctrl = leftGrup.GetFunctionBtnByName(btnName);

        if (ctrl != null)
        {
            return ctrl;
        }

        ctrl = equipOrnamnetGroup.GetFunctionBtnByName(btnName);

        if (ctrl != null)
        {
            return ctrl;
        }

        return null;
    }
    public void ResetTopBtnGroup()
    {
        topGroup.SetBtnStatusWithOpenedFunctionData();
    }

    public void ResetBottomGroup()
    {
        bottomGroup.SetBtnStatusWithOpenedFunctionData();
    }

    public void ResetLeftBtnGroup()
    {
        leftGrup.SetBtnStatusWithOpenedFunctionData();
    }

    public void ResetRightBtnGroup()
    {
        rightGroup.SetBtnStatusWithOpenedFunctionData();
    }

    public void ResetEquipOrnamentGroup()
    {
        equipOrnamnetGroup.SetBtnStatusWithOpenedFunctionData();
    }

    /// <summary>
    /// Refreshes every group from the opened-function data and then hides the equipment/ornament
    /// group, so that group always ends up inactive after this call, whatever its own refresh set.
    /// </summary>
    public void OnOpenedFunctionDataReceived()
    {
        topGroup.SetBtnStatusWithOpenedFunctionData();
        bottomGroup.SetBtnStatusWithOpenedFunctionData();
        rightGroup.SetBtnStatusWithOpenedFunctionData();
        leftGrup.SetBtnStatusWithOpenedFunctionData();
        equipOrnamnetGroup.SetBtnStatusWithOpenedFunctionData();
        equipOrnamnetGroup.gameObject.SetActive(false);
    }

    /// <summary>
    /// The bottom group's fold state alone decides the direction for all five groups and for the
    /// fold button's rotation tween. Folding also deactivates the equip group if it is visible, but
    /// unfolding does not reactivate it.
    /// </summary>
    public void OnBottomFoldBtnClicked()
    {
        if (bottomGroup.isFloded)
        {
            bottomFoldBtnRotation.PlayReverse();

            bottomGroup.Flod(false);
            rightGroup.Flod(false);
            topGroup.Flod(false);
            leftGrup.Flod(false);
            equipOrnamnetGroup.Flod(false);
        }
        else
        {
            bottomFoldBtnRotation.PlayForward();

            bottomGroup.Flod(true);
            rightGroup.Flod(true);
            topGroup.Flod(true);
            leftGrup.Flod(true);
            equipOrnamnetGroup.Flod(true);
            if (equipOrnamnetGroup.gameObject.activeInHierarchy)
            {
                equipOrnamnetGroup.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 进入副本点击
    /// </summary>
    public void EnterClubBattle()
    {
        // The callback is registered before the enter request is sent, so a reply that arrives
        // immediately still reaches OnEnterBattleSuccess.
        DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_ENTER, OnEnterBattleSuccess, true);
        ClubBattleDataCenter.RequestEnterBattle();
    }

    public void OnEnterBattleSuccess(params object[] param)
    {
        // Removing its own callback makes this one-shot: a later CLUB_BATTLE_ENTER update does not
        // reopen the entrance panel unless EnterClubBattle runs again.
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_ENTER, OnEnterBattleSuccess);
        UIPanelManagerClub.GetInstance().OpenPanel("ClubFbEntrancePanel");
    }
    

    public void OnClubInfoRequested(params object[] param)
    {
        // The flag is cleared once the announcement is shown, so repeated callbacks show it only
        // once until ClubDataCenter sets the flag again; an empty affiche falls back to the
        // localized default text.
        if (ClubDataCenter.showAnnouncement)
        {
            noticeGroup.SetActive(true);
            noticeText.text = string.IsNullOrEmpty(ClubDataCenter.noticeInfo.affiche) ? StormLocalization.Get("ClubAffiche_Default") : ClubDataCenter.noticeInfo.affiche;
            noticeAuthor.text = StormLocalization.Get("Community_laderName") + ": " + ClubDataCenter.clubInfo.leadName;
            ClubDataCenter.showAnnouncement = false;
        }
    }

    public void OnCloseBtnClicked()
    {
        // Leaves the club level first, then closes this panel through the base class.
        LevelManagerClub.ExitClub();
        CloseClick();
    }

    public void OnNoticeGroupClicked()
    {
        noticeGroup.SetActive(false);
        // Hides the popup and reports the event to the beginner guide as a close via a
        // blank-screen click, with argument 0.
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
    }

    public void OnShakeDiceBtnClicked()
    {
        UIPanelManagerClub.GetInstance().OpenPanel("ShakeDicePanel");
    }
}

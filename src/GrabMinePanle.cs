/*
 * Drives the main mine map. It tracks the current page and area (normal or gold), mirrors them
 * into GrabMineDataCenter, and asks the server for that page's mine data. Replies arrive through
 * DynamicDataCenter callbacks registered on open. RefreshPageMineInfo drops replies for any other
 * page or area and passes the rest to currmineData and mymineData. Kick, help, give-up and
 * set-time events re-request the page, and a coroutine also re-requests every 40 seconds while the
 * panel is open.
 */
using static StaticDataCenter;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class GrabMinePanle : UIPanelCtrlBase
{
    #region BasicInfo或者通用属性，方法

    /// <summary>
    /// Pages start at 1. When no page is passed in or the area changes, SetPageInfo receives 0
    /// rather than this value.
    /// </summary>
    private int CurrentPageNum = 1;

    private GrabMineDataCenter.MineAreaType CurrentAreaType = GrabMineDataCenter.MineAreaType.NormalArea;

    public UIEventListener HelpInfoBtn;
    public UIEventListener GrabInfoBtn;
    public UIEventListener ShopBtn;
    public UIEventListener NormalAreaBtn;
    public GameObject NormalAreaButton;
    public UIEventListener GoldAreaBtn;
    public GameObject GoldAreaButton;

    public GameObject IsGMActivityOpen;
    public UILabel GMActivityOpenValue;

    public CurrMineData currmineData;
    public MyMineData mymineData;
    public MinePageContainer minepageContainer;

    public GameObject particleEffect;


    #endregion
    #region BasicMethod

    /// <summary>
    /// Set in Start, so GetInstance returns null until this panel has run Start once.
    /// </summary>
    private static GrabMinePanle _instance;
    public static GrabMinePanle GetInstance()
    {
        return _instance;
    }

    private int MaxNormalPage = 0;
    private int MaxGoldPage = 0;

    /// <summary>
    /// Number of seconds between polls in ContinueToAskMineData.
    /// </summary>
    const int RefreshDataTime = 40;

    private void Start()
    {
        _instance = this;
        // Passes a null message here; the real page data arrives later through
        // RefreshPageMineInfo.
        currmineData.InitialMineInfo(null, CurrentPageNum, (int)CurrentAreaType);
        RegistBtnClickEvent();
        MaxNormalPage = StaticDataCenter.GetMinePageCount(1);
        MaxGoldPage = StaticDataCenter.GetMinePageCount(2);
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        playSuccessEffect();

        IsGMActivityOpen.SetActive(false);

        DynamicDataCenter.RequestData(EmDataType.GetOnePageMineData, RefreshPageMineInfo, true);
        DynamicDataCenter.RequestData(EmDataType.Mine_KickPlayer, RefreshMine_Player, true);
        DynamicDataCenter.RequestData(EmDataType.OccupyMineSuccess, occupyMineSuccess, true);
        DynamicDataCenter.RequestData(EmDataType.HelpMineSuccess, RefreshMine_Player, true);
        DynamicDataCenter.RequestData(EmDataType.GiveUpMine, RefreshMine_Player, true);
        DynamicDataCenter.RequestData(EmDataType.GrabMineSettime, RefreshMine_Player, true);
        DynamicDataCenter.RequestData(EmDataType.HelperGiveUpMine, RefreshMine_Player, true);

        CurrentPageNum = 1;
        CurrentAreaType = GrabMineDataCenter.MineAreaType.NormalArea;
        // obj[0] is the page number and obj[1] is the area as an int, both parsed from their
        // string form. With no arguments the panel opens at page 1 of the normal area.
        if (obj != null && obj.Length > 0)
        {
            CurrentPageNum = int.Parse(obj[0].ToString());
            int areatype = int.Parse(obj[1].ToString());
            CurrentAreaType = (GrabMineDataCenter.MineAreaType)areatype;
            minepageContainer.SetPageInfo(CurrentAreaType, CurrentPageNum);
        }
        else
        {
            minepageContainer.SetPageInfo(CurrentAreaType, 0);
        }
        // The static copies are kept in step with the local fields here and in every handler that
        // changes the page or area.
        GrabMineDataCenter.CurrentPageNum = CurrentPageNum;
        GrabMineDataCenter.CurrentAreaNum = (int)CurrentAreaType;
        // Started by name so that the matching StopCoroutine by name in _OnClose can stop it;
        // Unity stops a string-started coroutine only in that way.
        StartCoroutine("ContinueToAskMineData");

        SelectButtonByArea(CurrentAreaType);
    }


    private void playSuccessEffect()
    {
        // The flag is cleared below, so the effect plays once per success.
        if (!GrabMineDataCenter.IsGrabPvpSuccess)
        {
            return;
        }

        //加这个判断防止从主城界面跳过来是为空
        if (null == particleEffect)
        {
            particleEffect = transform.FindChild("SuccessEffect").gameObject;
        }

        GrabMineDataCenter.IsGrabPvpSuccess = false;
        particleEffect.SetActive(true);
        // HideEffectAfterTime turns the effect off after 3 seconds.
        Invoke("HideEffectAfterTime", 3f);
    }

    private void HideEffectAfterTime()
    {
        particleEffect.SetActive(false);
    }

    private void occupyMineSuccess(params object[] paras)
    {
        // The effect still plays only when GrabMineDataCenter.IsGrabPvpSuccess is set.
        RefreshMine_Player(null);
        playSuccessEffect();
    }

    public void RefreshMine_Player(params object[] paras)
    {
        // Ignores the payload and re-requests the current page; the answer comes back through
        // RefreshPageMineInfo.
        GrabMineDataCenter.GetOnePageMineDataFromServer(CurrentPageNum, CurrentAreaType);
    }

    IEnumerator ContinueToAskMineData()
    {
        while (true)
        {
            GrabMineDataCenter.GetOnePageMineDataFromServer(CurrentPageNum, CurrentAreaType);
            yield return new WaitForSeconds(RefreshDataTime);
        }
    }

    private void RefreshPageMineInfo(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
            return;
        
        GC_Tab_Data_Msg msg = (GC_Tab_Data_Msg)paras[0];
        if (msg == null)
            return;

        // Drops replies for a page or area the player has already left, so a late answer cannot
        // overwrite the current view.
        if (msg.tab != CurrentPageNum || msg.areaId != (int)CurrentAreaType)
        {
            return;
        }

        IsGMActivityOpen.SetActive(msg.addition > 0);
        // Divides by 100 as an integer, then shows two digits: an addition of 1500 shows "15%" and
        // 500 shows "05%".
        GMActivityOpenValue.text = string.Format("{0:00}%", msg.addition / 100);
        currmineData.InitialMineInfo(msg, CurrentPageNum, (int)CurrentAreaType);
        mymineData.RefreshMineInfo(msg);

    }


    /// <summary>
    /// Updates the page here and in GrabMineDataCenter before requesting, so the reply passes the
    /// page check in RefreshPageMineInfo. The page strip is not rebuilt.
    /// </summary>
    public void RefreshInfoByClickPageNum(int pageNum)
    {
        CurrentPageNum = pageNum;
        GrabMineDataCenter.CurrentPageNum = CurrentPageNum;

        GrabMineDataCenter.GetOnePageMineDataFromServer(CurrentPageNum, CurrentAreaType);
    }

    private void RegistBtnClickEvent()
    {
        HelpInfoBtn.onClick = HelpInfoBtnClick;
        GrabInfoBtn.onClick = GrabInfoBtnClick;
        ShopBtn.onClick = ShopBtnClick;
        NormalAreaBtn.onClick = ChangeAreaClick;
        GoldAreaBtn.onClick = ChangeAreaClick;
    }

    private void ChangeAreaClick(GameObject go)
    {
        // Both area buttons share this handler and are told apart by the clicked object's name.
        // Any name other than "btn_normal" means the gold area.
        if (go.name.Equals("btn_normal"))
        {
            //判断是否重复点击
            if (CurrentAreaType == GrabMineDataCenter.MineAreaType.NormalArea)
            {
                return;
            }
            CurrentAreaType = GrabMineDataCenter.MineAreaType.NormalArea;
            SelectButtonByArea(GrabMineDataCenter.MineAreaType.NormalArea);
        }
        else
        {
            //判断是否重复点击
            if (CurrentAreaType == GrabMineDataCenter.MineAreaType.GoldArea)
            {
                return;
            }
            CurrentAreaType = GrabMineDataCenter.MineAreaType.GoldArea;
            SelectButtonByArea(GrabMineDataCenter.MineAreaType.GoldArea);
        }

        // Switching area always returns to page 1 and rebuilds the page strip with page 0, which
        // leaves the strip at its start.
        CurrentPageNum = 1;
        GrabMineDataCenter.CurrentPageNum = CurrentPageNum;

        GrabMineDataCenter.CurrentAreaNum = (int)CurrentAreaType;
        GrabMineDataCenter.GetOnePageMineDataFromServer(CurrentPageNum, CurrentAreaType);

        minepageContainer.SetPageInfo(CurrentAreaType, 0);
    }

    private void ShopBtnClick(GameObject go)
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("GrabMineShopPanel");
    }

    private void GrabInfoBtnClick(GameObject go)
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("GrabMineMessagePanel");
    }

    private void HelpInfoBtnClick(GameObject go)
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", new object[] { StormLocalization.Get("GrabMineMainPanel_HelpInfo") });
    }

    protected override void _OnClose()
    {
        base._OnClose();
        // Each of the seven registrations made in _OnOpen is removed here, so a closed panel gets
        // no mine events.
        DynamicDataCenter.RemoveCallBack(EmDataType.GetOnePageMineData, RefreshPageMineInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.Mine_KickPlayer, RefreshMine_Player);
        DynamicDataCenter.RemoveCallBack(EmDataType.OccupyMineSuccess, occupyMineSuccess);
        DynamicDataCenter.RemoveCallBack(EmDataType.HelpMineSuccess, RefreshMine_Player);
        DynamicDataCenter.RemoveCallBack(EmDataType.GiveUpMine, RefreshMine_Player);
        DynamicDataCenter.RemoveCallBack(EmDataType.GrabMineSettime, RefreshMine_Player);
        DynamicDataCenter.RemoveCallBack(EmDataType.HelperGiveUpMine, RefreshMine_Player);

        StopCoroutine("ContinueToAskMineData");
    }

    private void SelectButtonByArea(GrabMineDataCenter.MineAreaType mt)
    {
        NormalAreaButton.SetActive(mt == GrabMineDataCenter.MineAreaType.NormalArea);
        GoldAreaButton.SetActive(mt == GrabMineDataCenter.MineAreaType.GoldArea);
    }

    #endregion
    #region ButtonEvent
    public override void CloseClick()
    {
        base.CloseClick();
    }

    #endregion
}

/*
 * Shows the club boss lobby. On open it requests boss data from the server and fills the boss,
 * reward, player-name and challenge sections when the GET_CLUBBOSS_DATA callback delivers a
 * GC_CLUBBOSS_DATA_Msg. That message is kept in currentClubMsg, the state every view method reads.
 * The BUY_DARE_NUM callback overwrites its purchase and dare counters and redraws only the bottom
 * section. Challenge and purchase availability depend on the server hour falling inside the
 * configured opening hours, on the boss still having HP, and on counts from constant template 1.
 * Both callbacks are registered in _OnOpen and removed in _OnClose, which also releases the
 * display model and reopens the talk panel closed on open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class UIClubBossPanel : UIPanelCtrlBase
{
	#region Attribute
	private const int RefreshDataTime = 40;
	/// <summary>
	/// Free daily challenges and maximum purchases, both read from constant template 1 in
	/// InitialStatus, before any data arrives.
	/// </summary>
	private int clubBossBattleCount;
	private int clubBossBuyCount;

    public List<AwardCtrl> AwardList = new List<AwardCtrl>();
    public List<UILabel> PlayerRankList = new List<UILabel>();

	public UILabel openTimeLabel;
	public UILabel bossNameLabel;
	public UILabel bossLvLabel;
	public UILabel bossHpRateLabel;
	public UILabel challengeTimesLabel;
	public UILabel countDamageLabel;
	public GameObject BuyTimeObj;
	public UILabel BuytimeLabel;
	public UILabel BuytimeCostLabel;
	public UISprite buyBtnBg;
	public GameObject HaveBuyObj;
	public GameObject NotHaveBuyObj;
	public UISlider hpSlider;
	public GameObject CanChallengeObj;
	public GameObject bomObj;
	public GameObject rightObj;

	public UIEventListener BtnHelpInfo;
	public UIEventListener BtnClubRank;
	public UIEventListener BtnTeam;
	public UIEventListener BtnShowDetail;
	public UIEventListener BtnChallenge;
	public UIEventListener BtnBuyTimes;
	public UIButton BuyTimesBtn;

    public GameObject IsKilledStatus;
    public GameObject mask;
    public GameObject signOfHaveData;
    #endregion

	#region DataCache
	/// <summary>
	/// Latest boss data from the server. Purchase results change it in place, so it stays the
	/// single source for counters shown on screen.
	/// </summary>
	private GC_CLUBBOSS_DATA_Msg currentClubMsg;
    private clubBossTemplate cbt;
	private bool isInitials =false;
	private void InitialStatus()
	{
        signOfHaveData.SetActive(false);
		if(isInitials)
			return;
		IsKilledStatus.SetActive(false);
        mask.SetActive(false);
		// Config values are read here, so they must be set before SetBomViewInfo or the buy
		// handler use them.
		clubBossBattleCount = constantTemplateVODataCenter.GetTemplateVO(1,true).clubBossBattleCount;
		clubBossBuyCount=constantTemplateVODataCenter.GetTemplateVO(1,true).clubBossBuyCount;
		
		// Opening hours show as whole hours; for example, 12 and 22 give "12:00~22:00".
		openTimeLabel.text =string.Format("{0}:00~{1}:00", constantTemplateVODataCenter.GetTemplateVO(1,true).clubBossOpenTimeHour, constantTemplateVODataCenter.GetTemplateVO(1,true).clubBossCloseTimeHour);
		// The help, club rank, team and player detail buttons only open other panels and do not
		// need boss data, so they are wired before data arrives.
		BtnHelpInfo.onClick = (GameObject go)=>
		{
			UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel",StormLocalization.Get("ClubBoss_Help_Info"));
		};
		BtnClubRank.onClick = (GameObject go)=>{
			UIPanelManagerClub.GetInstance().OpenPanel("ClubBossClubRankingPanel");};
		BtnTeam.onClick = (GameObject go)=>{
			UIPanelManagerClub.GetInstance().OpenPanel("ClubArenaLineUpPanel");};
		BtnShowDetail.onClick = (GameObject go)=>{
			UIPanelManagerClub.GetInstance().OpenPanel("ClubBossPlayerRankingPanel");};
		isInitials=false;
	}
    #endregion

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        DisplayModelManager.ShowBackground(11);
        DisplayModelManager.ShowFullScreen();
       // The talk panel is closed while this panel is open; _OnClose opens it again.
       UIPanelManagerGlobal.GetInstance().ClosePanel("UITalkPanel", false);
        InitialStatus();
        // Both callbacks are registered before the request goes out, so the first reply is not
        // missed.
        DynamicDataCenter.RequestData(EmDataType.GET_CLUBBOSS_DATA, ReceiveClubBossdata, true);
		DynamicDataCenter.RequestData(EmDataType.BUY_DARE_NUM, RefreshClubChallegeTimes, true);
        GetClubBossdataFromserver();
    }

	private void RefreshClubChallegeTimes(params object[] paras)
	{
		if (paras == null || paras.Length == 0)
			return;
		GC_BUY_DARE_NUM_Msg msg = paras[0] as GC_BUY_DARE_NUM_Msg;
		// Copies the server's purchase and used-dare counts, then redraws only the bottom section,
		// since boss, reward and rank data are unchanged.
		currentClubMsg.buyFreeNum = msg.buyFreeNum;
		currentClubMsg.draeNum = msg.draeNum;
		SetBomViewInfo();
	}
    private void ReceiveClubBossdata(params object[] paras)
    {
		if (paras == null || paras.Length == 0)
		{
            // With no data, the bottom and right sections stay hidden, so no challenge or buy
            // controls appear.
            bomObj.SetActive(false);
            rightObj.SetActive(false);
			return;
		}
        mask.SetActive(false);
        currentClubMsg = paras[0] as GC_CLUBBOSS_DATA_Msg;
		// A boss id of 0 stops processing after a notice, so no template lookup or button wiring
		// happens and the challenge and buy buttons do nothing.
		if(currentClubMsg.bossId==0)
		{
			MUtils.ShowNotice(" wrong server data | bossId == 0",null,string.Empty,string.Empty,string.Empty,string.Empty);
			return;
		}
        cbt = StaticDataCenter.GetClubBossById(currentClubMsg.bossId);
		// The last flag is true for a killed boss (bossLastHP 0), so the model can be shown in
		// that state.
		DisplayModelManager.ShowModel(cbt.model, true, string.Empty, currentClubMsg.bossLastHP == 0);
		RegistClickEvt();
		SetBomViewInfo();
		SetBossViewInfo();
		SetRewardInfo();
		SetRankInfo();
    }
	
	private void RegistClickEvt()
	{
		BtnChallenge.onClick = ChallengeClickHander;
		BtnBuyTimes.onClick = BuyTimesClickHander;
	}
	
	private void BuyTimesClickHander(GameObject go)
    {
		   if (currentClubMsg == null)
        {
            return;
        }

        // No purchase is attempted once all purchases are used.
        int lefttimes = clubBossBuyCount - currentClubMsg.buyFreeNum;
        if (lefttimes <= 0)
        {
            return;
        }

        // The price index is the next purchase number: 2 bought gives index 3.
        int buyCostDiamon = StaticDataCenter.GetBuyClubbossCost(currentClubMsg.buyFreeNum + 1);
		if (RoleDataCenter.roleInfoData.roleResBean.diamond < buyCostDiamon)
        {
			// With too few diamonds, the player goes to recharge only if function 7 is open;
			// otherwise the function's own locked-tip text is shown.
			if(!RoleDataCenter.IsFunctionOpened(7))
			{
				NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO(7, true);
				MUtils.ShowNotice(StormLocalization.Get(vo.clickTips), null, null);
				return;
			}
			UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel);
			return;
        }

		// The server's answer arrives through RefreshClubChallegeTimes.
		ClubCGMessage.CG_BUY_DARE_NUM(RoleDataCenter.roleInfoData.roleInfoBean.clubId, true);
}
	private void ChallengeClickHander(GameObject go)
	{
	    if (currentClubMsg == null)
        {
            return;
        }
		ClubCGMessage.CG_CLUBBOSS_DARE(RoleDataCenter.roleInfoData.roleInfoBean.clubId, currentClubMsg.bossId, true);
	}

    private void SetBomViewInfo()
    {
        bomObj.SetActive(true);
        rightObj.SetActive(true);
       
        bool isOpen = IsTimeFitToRange(); // is able to chanllenge now.

        // Remaining dares equal bought plus free minus used. For example, 1 bought, 3 free and 2
        // used gives 2.
        int restTimes = currentClubMsg.buyFreeNum + clubBossBattleCount - currentClubMsg.draeNum;

        // Challenge controls appear only inside opening hours, with dares left and the boss alive.
        // The buy controls below need the same hours and a living boss but no dares left, so the
        // two never show at once.
        CanChallengeObj.SetActive(isOpen && restTimes > 0&&currentClubMsg.bossLastHP>0);
        challengeTimesLabel.text = restTimes.ToString();

		int lefttimes = clubBossBuyCount - currentClubMsg.buyFreeNum;
        BuyTimeObj.SetActive(isOpen && (restTimes<=0) && currentClubMsg.bossLastHP>0);

        SetBuyTimeBtnStatus(lefttimes);
    }
    private bool IsTimeFitToRange()
    {
        // The server's hour must satisfy open <= hour < close; with 12 and 22, play runs from
        // 12:00 to 21:59.
        int hourTIme = SystemDataCenter.GetServerDateTime().Hour;
		if(hourTIme >= constantTemplateVODataCenter.GetTemplateVO(1,true).clubBossOpenTimeHour && hourTIme < constantTemplateVODataCenter.GetTemplateVO(1,true).clubBossCloseTimeHour)
            return true;
        return false;
    }
    private void SetBossViewInfo()
    {
        IsKilledStatus.SetActive(currentClubMsg.bossLastHP == 0);
        bossNameLabel.text =StormLocalization.Get(cbt.bossNameId);
        bossLvLabel.text=string.Format(StormLocalization.Get("ClubBoss_Num"), currentClubMsg.bossLevel);
        // Remaining HP as a whole-boss percentage. For example, 2500 of 10000 gives 25, shown as
        // "25%" and slider 0.25.
        float bossHpRate = (currentClubMsg.bossLastHP * 100) / cbt.hp;
        bossHpRateLabel.text = string.Format("{0}%", bossHpRate);
        hpSlider.value = bossHpRate * 0.01f;

        countDamageLabel.text = currentClubMsg.hurtTotal.ToString();
    }

    private void SetRewardInfo()
    {
        // Rewards are chosen by the template's bossLv. Fixed slots are filled in order, and slots
        // beyond the list are hidden.
        List<RewardData> AwardDataList = StaticDataCenter.GetClubBossRewardById(cbt.bossLv);

        for (int i = 0; i < AwardList.Count; i++)
        {
            if (i < AwardDataList.Count)
            {
                AwardList[i].gameObject.SetActive(true);
                AwardList[i].SetRewardData(AwardDataList[i], true);
            }
            else
            {
                AwardList[i].gameObject.SetActive(false);
            }
        }
    }


    private void SetRankInfo()
    {
         // Names fill the fixed label slots in server order; spare labels are hidden, and the
         // empty marker shows when there are no names.
         signOfHaveData.SetActive(currentClubMsg.nameList.Count == 0);
        for (int i = 0; i < PlayerRankList.Count; i++)
        {
            if (i < currentClubMsg.nameList.Count)
            {
                PlayerRankList[i].gameObject.SetActive(true);
                PlayerRankList[i].text = currentClubMsg.nameList[i];
            }
            else
            {
                PlayerRankList[i].gameObject.SetActive(false);
            }
        }
    }

    private void SetBuyTimeBtnStatus(int lefttimes)
    {
        bool enable = lefttimes > 0;

        BuytimeLabel.text = string.Format("{0}/{1}", lefttimes, clubBossBuyCount);
        // The price shown is for the next purchase; when none remain, the index passes
        // clubBossBuyCount, so it is one beyond the last purchase.
        BuytimeCostLabel.text = StaticDataCenter.GetBuyClubbossCost(clubBossBuyCount - lefttimes + 1).ToString();

        // The button is disabled and the bought-out object shown once lefttimes reaches 0.
        BuyTimesBtn.enabled = enable;
        HaveBuyObj.SetActive(enable);
        NotHaveBuyObj.SetActive(!enable);
    }

    public void GetClubBossdataFromserver(params object[] paras)
    {
        ClubCGMessage.CG_CLUBBOSS_DATA(RoleDataCenter.roleInfoData.roleInfoBean.clubId, true);
    }

    #region SingleOperation
    /// <summary>
    /// Set in Start; GetInstance returns null until this panel's Start has run.
    /// </summary>
    private static UIClubBossPanel _instance = null;
    #endregion

    public static UIClubBossPanel GetInstance()
    {
        return _instance;
    }

    void Start()
    {
        _instance = this;
    }

    protected override void _OnResume()
    {
        base._OnResume();
        // Before valid data has arrived there is nothing to redraw, so resuming does nothing.
        if (cbt == null || currentClubMsg == null || currentClubMsg.bossId == 0)
        {
            return;
        }
        // Resuming asks for fresh data and restores the background, full-screen view and boss
        // model.
        GetClubBossdataFromserver();
        DisplayModelManager.ShowBackground(11);
        DisplayModelManager.ShowFullScreen();
		DisplayModelManager.ShowModel(cbt.model, true, string.Empty, currentClubMsg.bossLastHP == 0);
    }

    protected override void _OnPause()
    {
        base._OnPause();
    }
    protected override void _OnClose()
    {
        base._OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.GET_CLUBBOSS_DATA, ReceiveClubBossdata);
		DynamicDataCenter.RemoveCallBack(EmDataType.BUY_DARE_NUM, RefreshClubChallegeTimes);
        // Releases the boss model and background shown for this panel.
        DisplayModelManager.Release();
        UIPanelManagerGlobal.GetInstance().OpenPanel("UITalkPanel");
    }
	}

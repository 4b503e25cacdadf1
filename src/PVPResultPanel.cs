/*
 * Shows the battle result screen for PVP and related modes, picking the win, lose or report layout
 * from the numeric status code in a GC_Grab_Result_Msg. SetData resets the UI, turns the status
 * into a win flag and one mode flag, then ShowLoseOrWinTitle starts a chain of animations. Each
 * animation's completion callback starts the next step: award icons, tower stars or the award
 * grid, the pick-a-card row or the enhancement suggestions, and finally the back and refight
 * buttons. The stored result and mode flags are later read by OnBtnOKClicked to choose which scene
 * to load.
 */
using UnityEngine;
using System.Collections.Generic;

public class PVPResultPanel : UIPanelCtrlBase
{
	public GameObject winOBJ;
	public GameObject loseOBJ;
	public GameObject pvpReportOBJ;
	public UIRecruitShowHero heroGoShow;
	public UIRecruitResultHeroInfo resultHeroInfo;
	public PvpVSInfoCtrl pvpVSInfoCtrl;
	public FbJieSuanWinTitleAnimation winTitleAnimation;
	public FbJieSuanWinTitleAnimation loseTitleAnimation;
	public FbJieSuanWinAwardArrayAnimation enhanceWaysAnimation;
	public FbJieSuanStarAnimation starAnimation;
	public FbJieSuanCardAnimation cardAnimation;
	public FbJieSuanWinAwardArrayAnimation awardCtrlAnimation;
	public FbJieSuanWinAwardGridAnimation awardGridAnimation;
	public FbJieSuanWinBtnAnimation backBtnAnimation;
	public FbJieSuanWinBtnAnimation refightBtnAnimation;
	public UILabel lblPassedPVPCheck;
	public UILabel ornamenDebrisName;
	public UILabel grabCost;
	public GameObject goGrabCostGroup;
	public AwardGridCtrl awardGrid;
	/// <summary>
	/// ShowAwardCtrlArray fills at most this many icons from the first reward group, and its
	/// haveAwards array assumes a length of three.
	/// </summary>
	public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[3];
	public OrnamentPickResultCard[] cardArray = new OrnamentPickResultCard[3];
	public FbEnhanceSuggestCtrl[] suggestions;
	public UILabel lblPvpGrabMine;

	/// <summary>
	/// Set when a grab reward is a debris of the current target ornament; it is passed to the
	/// ornament scene together with hasGotOrnamentDebrisInCard.
	/// </summary>
	private bool hasGotOrnamentDebris = false;
	private bool hasGotOrnamentDebrisInCard = false;
	/// <summary>
	/// Kept after SetData so the later animation steps, the card reveal and the OK button can read
	/// the same result.
	/// </summary>
	private GC_Grab_Result_Msg battleResult;
	private bool isCardOpened;
	private bool isArena;
	private bool isGrab;
	private bool isTower;
	private bool isWorldBoss;
	private bool isPVPValidate;
	private bool isLimitRecruitHeroValidate;
	private bool isPvpReportValidate;
	private bool isPvpGrabMine;
	private bool isWin;

	public GameObject BestSellObject;

	/// <summary>
	/// When ticked in the inspector, Update re-runs SetData with the stored result once and then
	/// clears the flag.
	/// </summary>
	public bool test = false;

	private void Update()
	{
		if(test)
		{
			SetData(this.battleResult);
			test = false;
		}
	}

	private void Start()
	{
	    // Passing true also collects suggestions on inactive children, so ShowEnhanceWays reaches
	    // every one even while the group is hidden.
	    suggestions = GetComponentsInChildren<FbEnhanceSuggestCtrl>(true);
	}

	protected override void _OnOpen(params object[] obj)
	{
		// Cleared on every open so the OK button can auto-flip a card again for a new result.
		isCardOpened = false;
		BestSellObject.SetActive(false);
		// Only a first argument of true loads PvpDataCenter.pvpBattleResult; with no argument or
		// false the panel opens without new data.
		if (obj != null && obj.Length > 0 && (bool)(obj[0]))
		{
			GC_Grab_Result_Msg result = PvpDataCenter.pvpBattleResult;

			if (result == null)
			{
				Debug.LogError("There is no battle resutl");
				return;
			}
			this.SetData(result);
		}
	}

	void InitUI()
	{
		// Hides every step of the chain and clears the debris flags, so a second SetData starts
		// from a blank screen rather than from the previous result.
		goGrabCostGroup.SetActive(false);
		for (int i = 0; i < awardCtrlArray.Length; i++)
		{
			awardCtrlArray[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < cardArray.Length; i++)
		{
			awardCtrlArray[i].CancelInvoke();
		}
		
		heroGoShow.gameObject.SetActive(false);
		winTitleAnimation.gameObject.SetActive(false);
		loseTitleAnimation.gameObject.SetActive(false);
		awardCtrlAnimation.gameObject.SetActive(false);
		awardGridAnimation.gameObject.SetActive(false);
		starAnimation.gameObject.SetActive(false);
		backBtnAnimation.gameObject.SetActive(false);
		refightBtnAnimation.gameObject.SetActive(false);
		cardAnimation.gameObject.SetActive(false);
		enhanceWaysAnimation.gameObject.SetActive(false);
		lblPassedPVPCheck.gameObject.SetActive(false);
		pvpVSInfoCtrl.gameObject.SetActive(false);
		pvpReportOBJ.SetActive(false);
		hasGotOrnamentDebris = false;
		hasGotOrnamentDebrisInCard = false;
		lblPvpGrabMine.gameObject.SetActive(false);
	}

	public void SetData(GC_Grab_Result_Msg result)
	{
		InitUI();
		battleResult = result;
		// Win statuses are 1, 12, 21, 23, 31, 33, 35, 37 and 39; every other status counts as a
		// loss, including unknown ones.
		isWin = battleResult.status == 1 || battleResult.status == 12
				|| (battleResult.status == 21 || battleResult.status == 31)
				|| battleResult.status == 23 || battleResult.status == 33 || battleResult.status == 35 || battleResult.status == 37 || battleResult.status == 39;
		BestSellObject.SetActive(ChargeDataCenter.IsFitToShowBestSellOpen() && isWin);
		// Each mode flag pairs a win code with its loss code, for example arena 1/2, tower 21/22,
		// world boss 31/32. Status 13 gives isGrab and a loss; status 35 gives isPvpReportValidate
		// and a win.
		isArena = battleResult.status == 2 || battleResult.status == 1;
		isGrab = battleResult.status == 12
				 || battleResult.status == 13
				 || battleResult.status == 14
				 || battleResult.status == 15
				 || battleResult.status == 11;
		isTower = battleResult.status == 22 || battleResult.status == 21;
		isWorldBoss = battleResult.status == 32 || battleResult.status == 31;
		isPVPValidate = battleResult.status == 24 || battleResult.status == 23;
		isLimitRecruitHeroValidate = battleResult.status == 33 || battleResult.status == 34;
		isPvpReportValidate = battleResult.status == 35 || battleResult.status == 36;
		isPvpGrabMine = battleResult.status == 37 || battleResult.status == 39 || battleResult.status == 38 || battleResult.status == 40;
		GrabMineDataCenter.IsGrabPvpSuccess = battleResult.status == 37 || battleResult.status == 39;

		// A replayed report is not counted as a failure even when its status is a loss.
		if (!isWin && !isPvpReportValidate) BeginnersGuideLogic.BattleFailed(3);

		// A report status shows neither the win nor the lose object, only pvpReportOBJ and the VS
		// info.
		winOBJ.SetActive(isWin && !isPvpReportValidate);
		loseOBJ.SetActive(!isWin && !isPvpReportValidate);
		pvpReportOBJ.SetActive(isPvpReportValidate);
		ShowLoseOrWinTitle();
	}

	private void ShowHeroData()
	{
		HeroData heroData = new HeroData();
		heroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(OperationActivityDataCenter.LimitRecruitHeroId, true);
		heroGoShow.SetData(heroData, true);
		resultHeroInfo.SetInfo(heroData.heroTmpl.heroID);
		heroGoShow.gameObject.SetActive(true);
	}

	private void ShowPVPVSData()
	{
		pvpVSInfoCtrl.SetData(isWin);
		pvpVSInfoCtrl.gameObject.SetActive(true);
	}

	public void ShowLoseOrWinTitle()
	{
		if (isPvpReportValidate)
		{
			ShowPVPVSData();
			return;
		}

		if (isWin)
		{
			winTitleAnimation.gameObject.SetActive(true);

			// A win with no matching kind (for example world boss, status 31) plays the title and
			// then shows the buttons.
			if (isGrab || isArena || isPvpGrabMine)
			{
				winTitleAnimation.Play(ShowAwardCtrlArray);
			}
			else if (isTower)
			{
				winTitleAnimation.Play(ShowStarAnimation);
			}
			else if (isPVPValidate)
			{
				lblPassedPVPCheck.text = StormLocalization.Get("openPvPCheckWin");
				lblPassedPVPCheck.gameObject.SetActive(true);
				winTitleAnimation.Play(ShowBackBtn);
			}
			else if(isLimitRecruitHeroValidate)
			{
				winTitleAnimation.Play(ShowBackBtn);
				// Runs at once, so the hero is shown while the title is still playing, not after
				// it.
				ShowHeroData();
			}
			else
			{
				winTitleAnimation.Play(ShowBackBtn);
			}
		}
		else
		{
			loseTitleAnimation.gameObject.SetActive(true);

			if (isPVPValidate)
			{
				lblPassedPVPCheck.text = StormLocalization.Get("openPvPCheckLose");
				lblPassedPVPCheck.gameObject.SetActive(true);
				loseTitleAnimation.Play(ShowBackBtn);
			}
			// Chained with the PVP-check branch above, so a PVP-check loss plays the lose title
			// only once.
			else if (isPvpGrabMine)
			{
				lblPvpGrabMine.text = StormLocalization.Get("Grabmine_PvPCheckLose");
				lblPvpGrabMine.gameObject.SetActive(true);
				loseTitleAnimation.Play(ShowBackBtn);
			}
			else if(isLimitRecruitHeroValidate)
			{
				loseTitleAnimation.Play(ShowBackBtn);
			}
			else
			{
				loseTitleAnimation.Play(ShowAwardCtrlArray);
			}
		}
	}

	/// <summary>
	/// The difficulty sets the stars shown, and the award grid follows when the star animation
	/// completes.
	/// </summary>
	public void ShowStarAnimation()
	{
		starAnimation.gameObject.SetActive(true);

        starAnimation.Play(InfiniteTowerDataCenter.challengeDifficulty, ShowAwardGrid);     
	}

	public void ShowAwardCtrlArray()
	{
		// One entry per award icon; an entry becomes true only when a reward was placed in that
		// slot.
		bool[] haveAwards = new bool[] { false, false, false };
		if (battleResult.rewardsList.Count > 0)
		{
			List<RewardData> rewardDataList = battleResult.rewardsList[0].rewardDataList;
			// Both bounds apply: five rewards fill only three icons, and one reward leaves icons 1
			// and 2 empty.
			for (int i = 0; i < rewardDataList.Count && i < awardCtrlArray.Length; ++i)
			{
				RewardData data = rewardDataList[i];
				// Only a debris whose rewardId matches the current grab target sets the flag;
				// other debris is shown but does not count.
				if (isGrab && data.rewardKind == (int)RewardKind.ORNAMENTS_DEBRIS)
				{
					if (OrnamentDataCenter.curQiangDuoSPItemVO != null && data.rewardId == OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID)
					{
						hasGotOrnamentDebris = true;
					}
				}
				awardCtrlArray[i].gameObject.SetActive(true);
				awardCtrlArray[i].SetInfo(data.rewardId, data.rewardKind, data.rewardCount);
				haveAwards[i] = true;
			}

			//卡牌中是否包含奖励
			if (isWin)
			{
				// A cardId of 0 or less means no card reward, so cardVO stays null and the card
				// check is skipped.
				CardTemplateVO cardVO = null;
				int cardId = battleResult.rewardsList[0].cardId;

				if (cardId > 0)
				{
					cardVO = CardTemplateVODataCenter.GetTemplateVO(cardId);
				}

				if (isGrab && cardVO != null && cardVO.itmeType == (int)RewardKind.ORNAMENTS_DEBRIS)
				{
					OrnamentsTemplateVO ovo = OrnamentsTemplateVODataCenter.GetTemplateVO(cardVO.itmeID);
					if (ovo != null && OrnamentDataCenter.curQiangDuoSPItemVO != null)
					{
						if (ovo.ornamentsID == OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID)
						{
							hasGotOrnamentDebrisInCard = true;
						}
					}
				}
			}
		}

		// The debris line is filled whenever a grab target exists, but it is shown only for grab
		// results further down.
		if (OrnamentDataCenter.curQiangDuoSPItemVO != null)
		{
			if (hasGotOrnamentDebris)
			{
				ornamenDebrisName.text = string.Format(StormLocalization.Get("Ornament_Get_Suipian"),
													   string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(OrnamentDataCenter.curQiangDuoSPItemVO.grade),
																	 StormLocalization.Get(OrnamentDataCenter.curQiangDuoSPItemVO.nameID)));
			}
			else
			{
				ornamenDebrisName.text = string.Format(StormLocalization.Get("Ornament_Not_Get_Suipian"),
													   string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(OrnamentDataCenter.curQiangDuoSPItemVO.grade),
																	 StormLocalization.Get(OrnamentDataCenter.curQiangDuoSPItemVO.nameID)));
			}
		}

		// Re-applies visibility from haveAwards, so slots past the last reward stay hidden.
		for (int i = 0; i < haveAwards.Length; ++i)
		{
			awardCtrlArray[i].gameObject.SetActive(haveAwards[i]);
		}

		if (isGrab)
		{
			goGrabCostGroup.SetActive(true);
			grabCost.text = StaticDataCenter.GetConstVO().energyConsumption.ToString();
			ornamenDebrisName.gameObject.SetActive(true);
		}
		else
		{
			goGrabCostGroup.SetActive(false);
			ornamenDebrisName.gameObject.SetActive(false);
		}

		// For example two rewards give awardCount 2, and the array animation then plays two icons.
		int awardCount = 0;

		for (int i = 0; i < haveAwards.Length; ++i)
		{
			if (haveAwards[i])
				awardCount++;
		}

		if (isWin)
		{
			// Grab-mine wins stop at the buttons; no card row follows.
			if (isPvpGrabMine)
			{
				lblPvpGrabMine.text = StormLocalization.Get("Grabmine_PvPCheckWin");
				lblPvpGrabMine.gameObject.SetActive(true);
				if (awardCount > 0)
				{
					awardCtrlAnimation.gameObject.SetActive(true);
					awardCtrlAnimation.Play(ShowBackBtn, awardCount, true);
				}
				else
				{
					ShowBackBtn();
				}
			}

			// Grab and arena wins go on to the card row, directly when there are no rewards.
			if(isGrab||isArena)
			{
				if (awardCount > 0)
				{
					awardCtrlAnimation.gameObject.SetActive(true);
					awardCtrlAnimation.Play(ShowCardList, awardCount, true);
				}
				else
				{
					ShowCardList();
				}
			}
		}
		else
		{
			// Reached for losses that take the lose title's last branch, such as arena, grab,
			// tower or world boss; the suggestions follow the rewards.
			if (awardCount > 0)
			{
				awardCtrlAnimation.gameObject.SetActive(true);
				awardCtrlAnimation.Play(ShowEnhanceWays, awardCount, true);
			}
			else
			{
				ShowEnhanceWays();
			}
		}
	}

	public void ShowEnhanceWays()
	{
		// Each suggestion refreshes its open state before the group animates in.
		foreach (FbEnhanceSuggestCtrl suggestion in suggestions)
		{
			suggestion.GetAndSetOpenState();
		}
		
		enhanceWaysAnimation.gameObject.SetActive(true);
		// The 4 is the item count given to the array animation, in the same place as awardCount
		// above.
		enhanceWaysAnimation.Play(ShowBackBtn, 4, false);
	}

	public void ShowAwardGrid()
	{	
		awardGridAnimation.gameObject.SetActive(true);
		// The grid is left unfilled when there is no reward group, but its animation still plays
		// and the buttons still follow.
		if (battleResult.rewardsList != null &&
		    battleResult.rewardsList.Count > 0)
		{
			List<RewardData> rewardList = new List<RewardData>();
			foreach(RewardData item in battleResult.rewardsList[0].rewardDataList)
			{
				rewardList.Add(item);
			}
			
			awardGrid.ShowAwards(rewardList);
		}

		awardGridAnimation.Play(ShowBackBtn);
	}

	public void ShowCardList()
	{
		// Turning this object on is what OnBtnOKClicked checks to know that a card is waiting to
		// be flipped.
		cardAnimation.gameObject.SetActive(true);

		foreach (OrnamentPickResultCard card in cardArray)
		{
			card.InitUI();
			// Each card reports a click back to this panel under the name "OpenCard", which leads
			// to the private OpenCard method.
			card.SetMsgAndHandler(this.gameObject, "OpenCard");
		}

		ShowBackBtn();
	}

	public void ShowBackBtn()
	{
		// The back and refight buttons always appear together, at the end of every branch of the
		// chain.
		backBtnAnimation.Play(true);
		ShowRefightBtn();
	}

	public void ShowRefightBtn()
	{
		refightBtnAnimation.Play(true);
	}

	public void OnBtnReplayClicked()
	{
		// Closes this panel after starting the replay.
		LevelManagerPVP.instance.Replay();
		UIPanelManagerBattle.GetInstance().ClosePanel("PVPResultPanel");
	}

	public void OnBtnOKClicked()
	{
		// Cleared before branching, so a later open that asks for the stored result logs an error
		// instead of showing this one again.
		PvpDataCenter.pvpBattleResult = null;
		if (isWin && !isCardOpened && cardAnimation.gameObject.activeSelf)
		{
			// Random.Range with int bounds excludes the upper bound, so with three cards this
			// picks index 1 or 2.
			int coverRand = UnityEngine.Random.Range(1, cardArray.Length);
			// AutoOpenCard sets isCardOpened and calls this method again after 1.5 s, which then
			// takes the else branch and leaves the panel.
			AutoOpenCard(cardArray[coverRand]);
		}
		else
		{
			CloseClick();
			if (isGrab)
			{
				Main.StartOrnamentScene(true, hasGotOrnamentDebris || hasGotOrnamentDebrisInCard);
			}
			else if (isArena)
			{
				Main.StartArenaScene();
			}
			else if (isWorldBoss)
			{
				Main.SetChangeScenePanel("WorldBossUIPanel");
				Main.StartCityScene();
			}
			else if (isTower)
			{
				Main.StartTowerScene();
			}
			else if (isPVPValidate)
			{
				// Integer division keeps the wave ID's leading digits: 10005 / 100 is 100, so Omni
				// is chosen; 20005 gives 200, so a normal battle is chosen.
				if(BattleFieldDataCenter.CurPVPCheckWaveID / 100 == 100)
					Main.battleType = BattleType.Omni;
				else
					Main.battleType = BattleType.NORMAL_BATTLE;
				
				Main.StartLevelMapScene(BattleFieldDataCenter.CurPVPCheckWaveID, BattleFieldDataCenter.CurPVPCheckWaveID);
			}
			else if(isLimitRecruitHeroValidate)
			{
				Main.SetChangeScenePanel("limit_find_hero");
				Main.StartCityScene();
			}
			else if (isPvpReportValidate)
			{
				// For reports, the panel to return to depends on which viewer flag is set, and
				// that flag is cleared before returning.
				if(CompetitionDataCenter.isInPvpRecordShow)
				{
					CompetitionDataCenter.isInPvpRecordShow = false;
					Main.SetChangeScenePanel("CompetitionPanel", CompetitionDataCenter.reviewbackTab, null);
				}
				else if(GrabMineDataCenter.IsWatchGrabPvpReport)
				{
					GrabMineDataCenter.IsWatchGrabPvpReport = false;
					Main.SetChangeScenePanel("GrabMineMessagePanel");
				}
				else
				{
					Main.SetChangeScenePanel("MailPanel");
				}
				Main.StartCityScene();
			}
			else if (isPvpGrabMine)
			{
				Main.SetChangeScenePanel("GrabMinePanle", GrabMineDataCenter.CurrentPageNum, GrabMineDataCenter.CurrentAreaNum);
				Main.StartCityScene();
			}
			else
			{
				Main.StartCityScene();
			}
		}
	}

	private void OpenCard(OrnamentPickResultCard card)
	{
		// Stops every card's pending info display first, so no card is still showing its info
		// while the row is revealed.
		foreach (OrnamentPickResultCard cd in cardArray)
		{
			cd.StopCoroutineToShowCardInfo();
		}

		foreach (OrnamentPickResultCard cd in cardArray)
		{
			// Cards are matched by index, not by reference; the clicked card shows the real card
			// reward.
			if (card.index == cd.index)
			{
				if (battleResult.rewardsList != null && battleResult.rewardsList.Count > 0
				    && battleResult.rewardsList[0].cardId != 0)
				{
					cd.OpenCard(battleResult.rewardsList[0].cardId);
				}
				else
				{
					// With no card reward in the result, the clicked card opens card 1.
					cd.OpenCard(1);
				}
			}
			else
			{
				// The cards that were not picked show cards drawn by weight, so the real reward
				// appears only on the clicked card.
				int ornamentId = StaticDataCenter.GetRandomCardIDByWeight();
				cd.OpenCard(ornamentId, 1.0f);
			}
		}

		// Once set, the OK button leaves the panel instead of flipping another card.
		isCardOpened = true;
	}

	private void AutoOpenCard(OrnamentPickResultCard card)
	{
		OpenCard(card);
		// The delay leaves time for the reveal before the scene changes.
		Invoke("OnBtnOKClicked", 1.5f);
	}
}

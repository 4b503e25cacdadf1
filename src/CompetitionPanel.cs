/*
 * Runs the three-tab competition screen. Opening picks the start tab from an optional int
 * argument, or the main field tab if there is none. It then draws yesterday's top three and
 * requests both the contest status and fresh top-three data. CheckTabCanSelected gates the
 * my-fight and review tabs on contest status and sign-up, and calls tabCtrl.SelectTab only when it
 * allows the change. OnTabSelected records the current tab, closes the other pages and fills the
 * chosen one. The chat panel is hidden while this panel is open and shown again on close, where
 * the top-three callback is also removed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 竞技场面板
/// </summary>
public class CompetitionPanel : UIPanelCtrlBase
{
	/// <summary>
	/// 主界面Tab
	/// </summary>
	private const int TAB_INDEX_MAIN_FIELD = 0;

	/// <summary>
	/// 我的比赛Tab
	/// </summary>
	private const int TAB_INDEX_MY_FIGHT = 1;

	/// <summary>
	/// 昨日最佳
	/// </summary>
	private const int TAB_INDEX_REVIEW = 2;

	public UITabCtrl tabCtrl;


	public CompetitionMainFieldPage mainFieldPage;
	public CompetitionMyFightPage myFightPage;
	public CompetitionReviewPage reviewPage;

	public List<CompetitionTopCtrl> yesterdayTop3;

	/// <summary>
	/// Index of the tab last handled by OnTabSelected. It is reset to -1 on every open so the first
	/// selection is never skipped as a repeat.
	/// </summary>
	private int curSelectTab;

	public bool testBtn;
	public int testStatus;

	/// <summary>
	/// Changes the chat panel only if the global panel manager returns one; when it returns null
	/// nothing happens.
	/// </summary>
	private void SetTalkPanelActive(bool isActive)
	{
		var talkPanel = UIPanelManagerGlobal.GetInstance().TryGetPanel("UITalkPanel");
		if (talkPanel != null)
		{
			talkPanel.gameObject.SetActive(isActive);
		}
	}

	protected override void _OnOpen(params object[] obj)
	{
		curSelectTab = -1;

		// The optional first argument must be a boxed int tab index. For example, the entrance
		// list opens this panel with 1 to start on the my-fight tab.
		if (obj.Length > 0)
		{
			tabCtrl.SelectTab((int)obj[0]);
		}
		else
		{
			tabCtrl.SelectTab(TAB_INDEX_MAIN_FIELD);
		}

		// Draws from whatever top-three data is held now. The request below registers
		// ShowTop3Model as its data callback, and _OnClose removes that callback again.
		ShowTop3Model();
		ContestCGMessage.CG_Get_ContestStatus(true);
		DynamicDataCenter.RequestData(EmDataType.Competition_YesterdayTop3, ShowTop3Model, true);

		//屏蔽聊天面板
		SetTalkPanelActive(false);

		CheckBeginnersGuide();
	}

	public void ShowTop3Model(params object[] param)
	{
		// Only a set of exactly three entries is drawn. Any other count clears every top control
		// and shows the same fixed model ID in all three hero slots.
		if (CompetitionDataCenter.Top3Yesterday.Count == 3)
		{
			for (int i = 0; i < yesterdayTop3.Count; i++)
			{
				// Guards against having more top controls than entries; any extra controls are not
				// updated.
				if (i < CompetitionDataCenter.Top3Yesterday.Count)
				{
					yesterdayTop3[i].SetData(CompetitionDataCenter.Top3Yesterday[i]);
				}
			}

			int rank1ModelID = CompetitionDataCenter.GetContestRoleInfoModelID(CompetitionDataCenter.Top3Yesterday[0]);
			int rank2ModelID = CompetitionDataCenter.GetContestRoleInfoModelID(CompetitionDataCenter.Top3Yesterday[1]);
			int rank3ModelID = CompetitionDataCenter.GetContestRoleInfoModelID(CompetitionDataCenter.Top3Yesterday[2]);

			ArenaHeroInfo rank1ArtifactInfo = CompetitionDataCenter.GetContestArenaHeroInfo(CompetitionDataCenter.Top3Yesterday[0]);
			ArenaHeroInfo rank2ArtifactInfo = CompetitionDataCenter.GetContestArenaHeroInfo(CompetitionDataCenter.Top3Yesterday[1]);
			ArenaHeroInfo rank3ArtifactInfo = CompetitionDataCenter.GetContestArenaHeroInfo(CompetitionDataCenter.Top3Yesterday[2]);

			// Artifacts are shown only when all three lookups return data, but the three heroes
			// are shown either way.
			if (rank1ArtifactInfo != null && rank2ArtifactInfo != null && rank3ArtifactInfo != null)
			{
				DisplayModelManager.ShowCompetitionModelArtifact(rank1ArtifactInfo, rank2ArtifactInfo, rank3ArtifactInfo);
			}

			DisplayModelManager.ShowCompetitionHero(rank1ModelID, rank2ModelID, rank3ModelID);
		}
		else
		{
			for (int i = 0; i < yesterdayTop3.Count; i++)
			{
				yesterdayTop3[i].SetData(null);
			}

			DisplayModelManager.ShowCompetitionHero(252102, 252102, 252102);
		}
	}

	private void OnStatusChange(params object[] param)
	{

	}

	/// <summary>
	/// Undoes _OnOpen: it restores chat, releases the podium models, closes all three pages and
	/// drops the top-three callback before clearing the competition data.
	/// </summary>
	protected override void _OnClose()
	{
		//屏蔽聊天面板
		SetTalkPanelActive(true);

		DisplayModelManager.ReleaseCompetitionHeros();
		mainFieldPage.OnClose();
		myFightPage.OnClose();
		reviewPage.OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.Competition_YesterdayTop3, ShowTop3Model);
		CompetitionDataCenter.RemoveAllData();
	}

	protected override void _OnPause()
	{
	}

	protected override void _OnResume()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// 新品店开放时购买竞技刷新币
	/// </summary>
	private void CheckBeginnersGuide()
	{
		{
			// Scans the competition shop for one fixed item ID and stops at the first match,
			// whether or not the guide event fires.
			for (int i = 0; i < ShopDataCenter.competitionShopList.Count; i++)
			{
				var shopData = ShopDataCenter.competitionShopList[i];

				//狩魔刷新券
				if (shopData.tmpl.itmeID == 23001701)
				{
					// The event fires at most once per device. GetPrice(1) must not exceed the
					// role's artifactessence, the player must own none of that item, and the
					// PlayerPrefs flag must not be 1. The flag is then set and saved at once, so
					// later opens skip the event.
					if (shopData.GetPrice(1) <= RoleDataCenter.roleInfoData.roleResBean.artifactessence
						&& ArtifactDataCenter.GetArtifactCountByID(23001701) == 0
						&& PlayerPrefs.GetInt("hasBuyArtifact", -1) != 1)
					{
						PlayerPrefs.SetInt("hasBuyArtifact", 1);
						PlayerPrefs.Save();

						//新功能解锁
						BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened, (int)EmFunctionID.ShengCaiStore);
					}

					break;
				}
			}
		}
	}

	/// <summary>
	/// 判断点击的Tab是否可以点击
	/// </summary>
	/// <param name="select"></param>
	public void CheckTabCanSelected(int select)
	{
		// The main tab, and any index other than 1 and 2, is always allowed. My-fight needs
		// sign-up and a status other than INIT or BEGIN_SETTLEMENT. Review needs status INIT or
		// SIGNUP plus at least one top-three entry. Each refusal pops a localized tip and leaves
		// the current tab unchanged.
		bool isNeedSelect = true;

		if (select == TAB_INDEX_MY_FIGHT)
		{
			if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_INIT || CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT)
			{
				UIPopTipsManager.PopText(StormLocalization.Get("Competition_PleaseSignup"), true, "ffffff");
				isNeedSelect = false;
			}
			else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
			{
				if (CompetitionDataCenter.HasSignUp == false)
				{
					UIPopTipsManager.PopText(StormLocalization.Get("Competition_battleIsNotBegin_PleaseWait"), true, "ffffff");
					isNeedSelect = false;
				}
			}
			else if (CompetitionDataCenter.HasSignUp == false)
			{
				UIPopTipsManager.PopText(StormLocalization.Get("Competition_noSignupCantSeeMyInfo"), true, "ffffff");
				isNeedSelect = false;
			}
		}
		else if (select == TAB_INDEX_REVIEW)
		{
			if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_INIT || CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
			{
				if (CompetitionDataCenter.Top3Yesterday.Count == 0)
				{
					UIPopTipsManager.PopText(StormLocalization.Get("Competition_first_noResult"), true, "ffffff");
					isNeedSelect = false;
				}
			}
			else
			{
				UIPopTipsManager.PopText(StormLocalization.Get("Competition_BattleIsProcessing_cantCheckYestorday"), true, "ffffff");
				isNeedSelect = false;
			}
		}

		if (isNeedSelect == true)
		{
			tabCtrl.SelectTab(select);
		}
	}

	public void OnTabSelected(int select)
	{
		// Selecting the tab that is already current does nothing, so its page is not rebuilt.
		if (curSelectTab == select) { return; }

		// The chosen index is stored in CompetitionDataCenter.reviewbackTab before any page is
		// switched.
		CompetitionDataCenter.reviewbackTab = select;

		curSelectTab = select;

		if (curSelectTab == TAB_INDEX_MAIN_FIELD)
		{
			myFightPage.OnClose();

			mainFieldPage.SetData();
		}
		else if (curSelectTab == TAB_INDEX_MY_FIGHT)
		{
			mainFieldPage.OnClose();
			reviewPage.OnClose();

			if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
			{
				myFightPage.SetData();
			}
			else
			{
				myFightPage.SetData();
			}


		}
		else if (curSelectTab == TAB_INDEX_REVIEW)
		{
			myFightPage.OnClose();
			mainFieldPage.OnClose();

			// reviewPage.OnOpen runs only in INIT or SIGNUP, the same statuses that
			// CheckTabCanSelected accepts for this tab.
			if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_INIT || CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
			{
				reviewPage.OnOpen();
			}
		}
	}

	public void OnHelpBtnClicked()
	{
		UnityEngine.Debug.Log("OnHelpBtnClicked");

		UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("Competition_help"));
	}

	public void OnExchangeBtnClicked()
	{
		UnityEngine.Debug.Log("OnExchangeBtnClicked");

		UIPanelManagerMainCity.GetInstance().OpenPanel("CompetitionShop", 11);
	}

	public void OnRankBtnClicked()
	{
		UnityEngine.Debug.Log("OnRankBtnClicked");

		UIPanelManagerMainCity.GetInstance().OpenPanel("CompetitionRankingPanel");
	}
}

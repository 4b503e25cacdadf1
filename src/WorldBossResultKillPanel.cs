/*
 * Plays the world boss result sequence that is shown when the result's lastkill is 0.
 * SetWorldBossData hides every part, stores the message and starts the title. Each animation's
 * completion callback then starts the next one: title, three stars, reward grid with damage label,
 * then the replay and OK buttons. In a club PvP battle, the title jumps straight to the buttons.
 * The buttons either replay the fight or clear the stored result and leave the scene.
 */
using System;
using System.Collections.Generic;
using Global;
using UnityEngine;

public class WorldBossResultKillPanel : MonoBehaviour
{
	public FbJieSuanWinTitleAnimation titleAnimation;
	public FbJieSuanStarAnimation starAnimation;
	public FbJieSuanWinAwardGridAnimation awardGridAnimation;
	public FbJieSuanWinBtnAnimation okBtnAnimation;
	public FbJieSuanWinBtnAnimation replayBtnAnimation;
	public AwardGridCtrl awardGrid;
	public UILabel lblHarm;
	
	private GC_Boss_battle_reward_Msg worldBossresultMsg;
	private List<LotteryRewardInfo> rewardDataLst = new List<LotteryRewardInfo>();
	
	public bool test;
	
	// Update is called once per frame
	private void Update()
	{
		// Setting test in the inspector reruns the sequence once with the stored result.
		if (test)
		{
			SetWorldBossData(PvpDataCenter.worldBossBattleResult);
			test = false;
		}
	}
	
	#region 数据控制方法
	/// <summary>
	/// 初始化UI
	/// </summary>
	private void InitUI()
	{
		lblHarm.gameObject.SetActive(false);
		starAnimation.gameObject.SetActive(false);
		titleAnimation.gameObject.SetActive(false);
		awardGridAnimation.gameObject.SetActive(false);
		okBtnAnimation.gameObject.SetActive(false);
		replayBtnAnimation.gameObject.SetActive(false);
	}
	
	//打开面板
	public void OnOpenPanel()
	{
		gameObject.SetActive(true);
		SetWorldBossData(PvpDataCenter.worldBossBattleResult);
	}
	
	//关闭面板
	public void OnClosePanel()
	{
		gameObject.SetActive(false);
	}
	
	//设置世界BOSS结算数据
	public void SetWorldBossData(GC_Boss_battle_reward_Msg result)
	{
		InitUI();
		
		worldBossresultMsg = result;
		if (result == null)
		{
			Debug.LogError("There is no worldBoss battle resutl");
			return;
		}
		
		ShowTitle();
	}
	
	//显示标题
	public void ShowTitle()
	{
		titleAnimation.gameObject.SetActive(true);
		
		if (Main.IsInClubPvpBattle())
		{
			titleAnimation.Play(ShowReplayBtn);
		}
		else
		{
			titleAnimation.Play(ShowStar);
		}
	}
	
	//显示星级
	public void ShowStar()
	{
		starAnimation.gameObject.SetActive(true);
		starAnimation.Play(3, ShowAwardGrid);
	}
	
	//显示奖励物品
	public void ShowAwardGrid()
	{
		awardGridAnimation.gameObject.SetActive(true);
		
		// The two reward entries are built once and kept. Later runs only refresh the silver
		// amount below, and the second entry keeps showing one kill gift from the constants table.
		if (rewardDataLst.Count == 0)
		{
			LotteryRewardInfo reward = new LotteryRewardInfo();
			reward.itemId = 0;
			reward.itemType = 1;//银币
			reward.isMessage = 0;
			rewardDataLst.Add(reward);

			reward = new LotteryRewardInfo();
			reward.itemId = StaticDataCenter.GetConstVO().worldBossKillgift;
			reward.itemType = 12;//材料
			reward.itemCount = 1;
			reward.isMessage = 1;
			rewardDataLst.Add(reward);
		}
		
		rewardDataLst[0].itemCount = worldBossresultMsg.gold;
		awardGrid.ShowAwards(rewardDataLst);
		
		lblHarm.gameObject.SetActive(true);
		// The percent is the player's total damage from WorldBossDataCenter over the boss's max
		// HP, multiplied by 100L first and then truncated, so 2500 of 10000 gives 25. The bracket
		// holds this battle's damage from the message.
		lblHarm.text = String.Format("{0}{1}%({2})",
									StormLocalization.Get("WorldBossResult_HarmValue"),
									WorldBossDataCenter.worldBossInfo.hurt*100L/WorldBossDataCenter.worldBossInfo.maxhp,
									worldBossresultMsg.hurt);
		
		awardGridAnimation.Play(ShowReplayBtn);
	}
	
	//显示回放按钮
	public void ShowReplayBtn()
	{
		replayBtnAnimation.Play(true);
		
		ShowOKBtn();
	}
	
	//显示ok按钮
	public void ShowOKBtn()
	{
		okBtnAnimation.Play(true);
	}
	#endregion
	
	#region UI响应事件方法
	/// <summary>
	/// 点击了回放按钮
	/// </summary>
	public void OnBtnReplayClicked()
	{
		LevelManagerPVP.instance.Replay();
		UIPanelManagerBattle.GetInstance().ClosePanel("WorldBossResultPanel", false);
	}
	
	/// <summary>
	/// 点击了ok按钮
	/// </summary>
	public void OnBtnOKClicked()
	{
		// Each branch clears the result it came from before switching scenes. Outside club
		// battles, it also names WorldBossUIPanel as the panel for the city scene change.
		if (Main.IsInClubPvpBattle())
		{
			ClubBattleDataCenter.warEndMsg = null;
			Main.StartClubBattleScene();
		}
		else
		{
			PvpDataCenter.worldBossBattleResult = null;
			Main.SetChangeScenePanel("WorldBossUIPanel");
			Main.StartCityScene();
		}
	}
	#endregion
}

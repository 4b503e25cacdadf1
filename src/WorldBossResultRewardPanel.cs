/*
 * Shows the world boss result when lastkill is not 0. It runs the same title, stars and reward
 * animation chain as the kill panel, shows the damage share and the boss's remaining HP, and then
 * offers a next action while the boss is in the Start status. With attempts left it shows the
 * refight button; with none it shows a buy button, normal when a price template exists and VIP
 * purchases remain, gray otherwise. The refight and normal buy paths subscribe
 * UpdateBossDetailInfo to WORLDBOSS_INFO so the choice is redone on new boss data, and
 * OnClosePanel removes that callback.
 */
using System;
using System.Collections.Generic;
using Global;
using UnityEngine;

public class WorldBossResultRewardPanel : MonoBehaviour
{
	public FbJieSuanWinTitleAnimation titleAnimation;
	public FbJieSuanStarAnimation starAnimation;
	public FbJieSuanWinAwardGridAnimation awardGridAnimation;
	public FbJieSuanWinBtnAnimation okBtnAnimation;
	public FbJieSuanWinBtnAnimation replayBtnAnimation;
	
	//剩余挑战次数
	public FbJieSuanWinBtnAnimation reFightBtnAnimation;
	//购买挑战次数：钻石足够
	public FbJieSuanWinBtnAnimation buyFightTimesNormalBtnAnimation;
	//购买挑战次数：钻石不足
	public FbJieSuanWinBtnAnimation buyFightTimesGrayBtnAnimation;
	
	public AwardGridCtrl awardGrid;
	public UILabel lblHarm;
	public UILabel lblLeftBlood;
	
	//剩余挑战次数
	public UILabel lblLeftFightTimes;
	//可购买次数
	public UILabel lblLeftBuyTimes;
	//购买挑战次数所需钻石
	public UILabel lblBuyFightTimesCostDiamond;
	//可购买次数:钻石不足
	public UILabel lblLeftBuyTimesGray;
	
	private GC_Boss_battle_reward_Msg worldBossresultMsg;
	/// <summary>
	/// Holds a single silver entry, created on first use and reused on later runs so no duplicates
	/// are added.
	/// </summary>
	private List<RewardData> rewardDataLst = new List<RewardData>();
	
	public bool test;
	
	// Update is called once per frame
	private void Update()
	{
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
		lblLeftBlood.gameObject.SetActive(false);
	
		starAnimation.gameObject.SetActive(false);
		titleAnimation.gameObject.SetActive(false);
		awardGridAnimation.gameObject.SetActive(false);
		okBtnAnimation.gameObject.SetActive(false);
		replayBtnAnimation.gameObject.SetActive(false);
		
		reFightBtnAnimation.gameObject.SetActive(false);
		buyFightTimesNormalBtnAnimation.gameObject.SetActive(false);
		buyFightTimesGrayBtnAnimation.gameObject.SetActive(false);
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
		// Unsubscribing here stops the hidden panel from reacting to later boss updates.
		DynamicDataCenter.RemoveCallBack(EmDataType.WORLDBOSS_INFO, UpdateBossDetailInfo);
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
	
	//设置世界BOSS结算数据
	public void SetWarhighestData(GC_War_End_Msg result)
	{
		InitUI();
	}
	
	//显示标题
	public void ShowTitle()
	{
		titleAnimation.gameObject.SetActive(true);
		
		// In a club PvP battle, the stars and rewards are skipped and the buttons follow the title
		// directly.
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
		
		if (rewardDataLst.Count == 0)
		{
			RewardData reward = new RewardData();
			reward.rewardId = 0;
			reward.rewardKind = 1;//银币
			rewardDataLst.Add(reward);
		}
		
		// The coin count comes from the message's gold field on every run.
		rewardDataLst[0].rewardCount = worldBossresultMsg.gold;
		awardGrid.ShowAwards(rewardDataLst);
		
		lblHarm.gameObject.SetActive(true);
		lblHarm.text = String.Format("{0}{1}%({2})",
									StormLocalization.Get("WorldBossResult_HarmValue"),
									WorldBossDataCenter.worldBossInfo.hurt*100L/WorldBossDataCenter.worldBossInfo.maxhp,
									worldBossresultMsg.hurt);
		
		lblLeftBlood.gameObject.SetActive(true);
		// Integer percent of HP left, truncated: 1234 of 10000 shows 12%.
		lblLeftBlood.text = String.Format("{0}%", WorldBossDataCenter.worldBossInfo.hp * 100L / WorldBossDataCenter.worldBossInfo.maxhp);
		awardGridAnimation.Play(ShowReplayBtn);
	}
	
	//显示回放按钮
	public void ShowReplayBtn()
	{
		replayBtnAnimation.Play(true);
		
		// The OK button and its follow-up choice always come right after the replay button.
		ShowOKBtn();
	}
	
	//显示ok按钮
	public void ShowOKBtn()
	{
		okBtnAnimation.Play(true);
		
		// Outside the Start status, no follow-up button appears.
		if (WorldBossDataCenter.worldBossInfo.status == (int)EmBossOpenStatus.Start)
		{
			if (WorldBossDataCenter.worldBossInfo.surplustimes > 0)
			{
				lblLeftFightTimes.text = WorldBossDataCenter.worldBossInfo.surplustimes.ToString();
				
				ShowReFightBtn();
			}
			else
			{
				VipPrivilegeTemplateVO vipPrivilegeData = RoleDataCenter.GetVipPrivilegeTemplateVo();
				const bool IsNextUse = true;
				// Looks up the price of the next purchase, one past those already made. With
				// bossBuyCount 5 and vipbuytimes 2, the label reads 3/5.
				WorldBossBuy buyAndKillData = WorldBossBuyDataCenter.GetTemplateVO(WorldBossDataCenter.worldBossInfo.vipbuytimes + 1, IsNextUse);
				if (buyAndKillData != null && vipPrivilegeData != null && vipPrivilegeData.bossBuyCount > WorldBossDataCenter.worldBossInfo.vipbuytimes)
				{
					lblBuyFightTimesCostDiamond.text = buyAndKillData.price.ToString();
					lblLeftBuyTimes.text = String.Format("{0}/{1}",
													vipPrivilegeData.bossBuyCount - WorldBossDataCenter.worldBossInfo.vipbuytimes,
													vipPrivilegeData.bossBuyCount);
					ShowBuyFightTimesCostDiamondNormalBtn();
				}
				else
				{
					// Without VIP data, the gray label keeps its previous text, but the gray
					// button still shows.
					if (vipPrivilegeData != null)
					lblLeftBuyTimesGray.text = String.Format("{0}/{1}",
															vipPrivilegeData.bossBuyCount - WorldBossDataCenter.worldBossInfo.vipbuytimes,
															vipPrivilegeData.bossBuyCount);
					ShowBuyFightTimesCostDiamondGrayBtn();
				}
			}
		}
	}
	
	//更新世界BOSS详细信息
	private void UpdateBossDetailInfo(params object[] obj)
	{
		// Called by DynamicDataCenter for WORLDBOSS_INFO. It repeats the ShowOKBtn choice on the
		// fresh data and also hides the buttons of the other choices, since one of them may
		// already be visible.
		if (WorldBossDataCenter.worldBossInfo.status == (int)EmBossOpenStatus.Start)
		{
			if (WorldBossDataCenter.worldBossInfo.surplustimes > 0)
			{
				lblLeftFightTimes.text = WorldBossDataCenter.worldBossInfo.surplustimes.ToString();
				
				buyFightTimesGrayBtnAnimation.gameObject.SetActive(false);
				buyFightTimesNormalBtnAnimation.gameObject.SetActive(false);
				
				reFightBtnAnimation.Play(true);
			}
			else
			{
				VipPrivilegeTemplateVO vipPrivilegeData = RoleDataCenter.GetVipPrivilegeTemplateVo();
				const bool IsNextUse = true;
				WorldBossBuy buyAndKillData = WorldBossBuyDataCenter.GetTemplateVO(WorldBossDataCenter.worldBossInfo.vipbuytimes + 1, IsNextUse);
				if (buyAndKillData != null && vipPrivilegeData != null && vipPrivilegeData.bossBuyCount > WorldBossDataCenter.worldBossInfo.vipbuytimes)
				{
					lblBuyFightTimesCostDiamond.text = buyAndKillData.price.ToString();
					// Refreshes the cost and the remaining purchases before swapping in the normal
					// buy button.
					lblLeftBuyTimes.text = string.Format("{0}/{1}",
					                                     vipPrivilegeData.bossBuyCount - WorldBossDataCenter.worldBossInfo.vipbuytimes,
					                                     vipPrivilegeData.bossBuyCount);
					
					reFightBtnAnimation.gameObject.SetActive(false);
					buyFightTimesGrayBtnAnimation.gameObject.SetActive(false);
					
					buyFightTimesNormalBtnAnimation.Play(true);
				}
				else
				{
					if (vipPrivilegeData != null)
					lblLeftBuyTimesGray.text = string.Format("{0}/{1}",
					                                         vipPrivilegeData.bossBuyCount - WorldBossDataCenter.worldBossInfo.vipbuytimes,
					                                         vipPrivilegeData.bossBuyCount);
					
					reFightBtnAnimation.gameObject.SetActive(false);
					buyFightTimesNormalBtnAnimation.gameObject.SetActive(false);
					
					ShowBuyFightTimesCostDiamondGrayBtn();
				}
			}
		}
	}
	
	//显示继续挑战按钮
	public void ShowReFightBtn()
	{
		reFightBtnAnimation.Play(true);
		
		// Subscribes for boss updates so that a change in attempts can switch which button shows.
		DynamicDataCenter.RequestData(EmDataType.WORLDBOSS_INFO, UpdateBossDetailInfo, true);
	}
	
	//显示购买挑战次数按钮(钻石足够)
	public void ShowBuyFightTimesCostDiamondNormalBtn()
	{
		buyFightTimesNormalBtnAnimation.Play(true);
		
		DynamicDataCenter.RequestData(EmDataType.WORLDBOSS_INFO, UpdateBossDetailInfo, true);
	}
	
	//显示购买挑战次数按钮(钻石不足)
	public void ShowBuyFightTimesCostDiamondGrayBtn()
	{
		// Unlike the other two buttons, this one does not subscribe to boss updates.
		buyFightTimesGrayBtnAnimation.Play(true);
	}
	#endregion
	
	#region UI响应事件方法
	/// <summary>
	/// 点击了回放按钮
	/// </summary>
	public void OnBtnReplayClicked()
	{
		LevelManagerPVP.instance.Replay();
		// Replays the fight first, then closes the result panel through the battle panel manager.
		UIPanelManagerBattle.GetInstance().ClosePanel("WorldBossResultPanel", false);
	}
	
	/// <summary>
	/// 点击了ok按钮
	/// </summary>
	public void OnBtnOKClicked()
	{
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
	
	/// <summary>
	/// 挑战
	/// </summary>
	public void OnBtnReFightClicked()
	{
		if (WorldBossDataCenter.worldBossInfo != null)
		{
			// Also guards the button when the attempts are already spent, showing a notice
			// instead.
			if (WorldBossDataCenter.worldBossInfo.surplustimes > 0)
			{
				// The attempt is subtracted locally before the battle request is sent, and pvpType
				// marks the coming battle as a world boss fight.
				WorldBossDataCenter.worldBossInfo.surplustimes -= 1;
				PvpDataCenter.pvpType = EmPVPType.WorldBoss;
				
				BossCGMessage.CG_Boss_battle(WorldBossDataCenter.worldBossInfo.key, true);
			}
			else
			{
				MUtils.ShowNotice(StormLocalization.Get("WorldBoss_Remain_FightTimes_NotEnough"));
			}
		}
	}
	
	/// <summary>
	/// 购买挑战次数
	/// </summary>
	public void OnBtnBuyFightTimesClicked()
	{
		if (WorldBossDataCenter.worldBossInfo != null)
		{
			VipPrivilegeTemplateVO vipPrivilegeData = RoleDataCenter.GetVipPrivilegeTemplateVo();
			const bool IsNextUse = true;
			WorldBossBuy buyAndKillData = WorldBossBuyDataCenter.GetTemplateVO(WorldBossDataCenter.worldBossInfo.vipbuytimes + 1, IsNextUse);
			// Buying is only possible once no attempts remain and a price template exists for the
			// next purchase; otherwise the click does nothing.
			if (buyAndKillData != null && WorldBossDataCenter.worldBossInfo.surplustimes <= 0)
			{
				if (vipPrivilegeData != null && vipPrivilegeData.bossBuyCount - WorldBossDataCenter.worldBossInfo.vipbuytimes > 0)
				{
					// Too few diamonds opens the material source panel for diamonds instead of
					// sending the purchase.
					if (RoleDataCenter.roleInfoData.roleResBean.diamond < buyAndKillData.price)
					{
						UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
					}
					else
					{
						BossCGMessage.CG_Buy_BattleCount(true);
					}
				}
				else
				{
					// Shown when no VIP data exists or when every purchase the VIP level allows is
					// used.
					MUtils.ShowNotice(StormLocalization.Get("WorldBoss_Remain_BuyFightTimes_NotEnough"));
				}
			}
		}
	}
	#endregion
}

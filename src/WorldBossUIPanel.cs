/*
 * Main world boss screen. Opening it requests the boss list, subscribes ShowBossDetailInfo to
 * WORLDBOSS_INFO and asks for the current damage ranking. It also schedules daily server timers at
 * the boss open and close hours that request both again. ShowBossDetailInfo redraws the boss, HP,
 * buff, attempt counts and fight or buy buttons from WorldBossDataCenter.worldBossInfo, and caches
 * the data the click handlers reuse. Ranking replies arrive through RefreshRankInfoList, and
 * closing unsubscribes, resets the boss texture shader and releases the displayed model.
 */
using System;
using System.Collections.Generic;
using Global;
using UnityEngine;

public class WorldBossUIPanel : UIPanelCtrlBase
{
	public UIImageCtrl imgBuffIcon;
	public WorldBossBuffItem worldBossBuffItem;
	public UILabel lblBossName;
	public UIImageCtrl imgBossType;
	public UISlider varSlider;
	public UILabel lblRemainBlood;
	public UITexture bossImg;
	public UIImageCtrl imgBossDes;
	public UILabel lblFightTime;
	public UILabel lblTodayCanFightTimes;

	public GameObject objCanFightPanel;
	public UILabel lblBuyFightTimes;
	public UIButton btnBuyTimes;
	
	public UILabel lblBuyTimesDiamond;
	public GameObject objBuyTimesDiamond;
	
	public GameObject objBuyFightTimesPanel;

	public UIButton btnFight;

	//*******排行榜*******
	//我的排行
	public UILabel lblMyRank;
	//当前伤害值
	public UILabel lblCurrentHarm;
	//玩家列表
	public UISuperGrid gridRank;
	//玩家列表Item
	public GameObject prefabRankItem;
	//玩家列表为空显示（文本）
	public UILabel lblNoRank;

	//伤害排行GridData
	List<BossRankData> harmRankData;

	//前幾名玩家數據
	List<BossRole> preBossRankMsg;

	public WorldBossAwardPanel awardPanel;
	public WorldBossRankPanel rankPanel;

	GC_Get_BossList_Msg bossData;
	WorldBossTemplateVO bossTempVO;
	HeroTemplateVO bossHeroTempVO;
	constantTemplateVO constantVO;
	VipPrivilegeTemplateVO vipTmpl;
	/// <summary>
	/// Price of the next purchase, set only when the Start status finds no attempts left; the buy
	/// click needs it.
	/// </summary>
	WorldBossBuy worldBossBuyVO;
	//世界BOSS Buff是否触发
	bool isBuffTriggered;
	
	protected override void _OnOpen(params object[] obj)
	{
		DisplayModelManager.ShowBackground(5);

        awardPanel.ClosePanel();
        rankPanel.ClosePanel();

		RequestDataFromDataCenter(true);
		//请求排行榜数据
		BossCGMessage.CG_Get_BossRanking(1, true);

		// Open and close times are built from today's server date, and the timers registered from
		// them repeat with period 86400d, one day in seconds.
		DateTime dtNow = SystemDataCenter.GetServerDateTime();
		DateTime dtOpen = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, StaticDataCenter.GetConstVO().worldBossOpenTimeHour, 0, 0);
		
		DateTime dtToday = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 0, 0, 0);
		// A close hour of 24 cannot be passed to DateTime, whose hours run 0 to 23, so it becomes
		// midnight of the next day. Close 24 gives tomorrow 00:00, while close 22 gives today
		// 22:00.
		DateTime dtClose = dtToday.AddDays(1);
		if (StaticDataCenter.GetConstVO().worldBossCloseTimeHour != 24)
		{
			dtClose = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, StaticDataCenter.GetConstVO().worldBossCloseTimeHour, 0, 0);
		}
		
		//定时，开始挑战世界BOSS
		ServerTimer.Instance.AddExecuteTimeList("UpdateBossOpenStatus", UpdateBossOpenStatus, dtOpen, 86400d, false);
		
		//定时，末杀死世界BOSS
		ServerTimer.Instance.AddExecuteTimeList("UpdateBossCloseStatus", UpdateBossCloseStatus, dtClose, 86400d, false);
	}
	
	protected override void _OnClose()
	{
		RequestDataFromDataCenter(false);

		// Restores the default shader on the boss texture before the model is released.
		bossImg.GetComponent<UITexture>().shader = Shader.Find("Unlit/Transparent Colored");

		DisplayModelManager.Release();
	}
	
	#region UI响应事件方法
	//从数据中心请求数据
	private void RequestDataFromDataCenter(bool active)
	{
		if (active)
		{
			BossCGMessage.CG_Get_BossList(true);
			DynamicDataCenter.RequestData(EmDataType.WORLDBOSS_INFO, ShowBossDetailInfo, true);
		}
		else
		{
			DynamicDataCenter.RemoveCallBack(EmDataType.WORLDBOSS_INFO, ShowBossDetailInfo);
		}
	}

	/// <summary>
	/// With the buff active, the click shows the buff item. Otherwise a tip shows the buff time
	/// constant, divided by 1000 and formatted as a time string.
	/// </summary>
	public void OnIconClicked()
	{
		//现在激活状态，点击图片直接显示名字和苛责
		if (isBuffTriggered)
		{
			worldBossBuffItem.gameObject.SetActive(true);
		}
		else
		{
			//弹出 策划写的常量
			UIPopTipsManager.PopText(string.Format(
				StormLocalization.Get("WorldBoss_OnlyInRefressTimeCankill"), 
				MUtils.GetTimeString(StaticDataCenter.GetConstVO().worldbossbufftime / 1000)),
			                         true, "ffffff");
		}

	}
	
	// 定时器触发，开始挑战世界BOSS，干掉世界BOSS
	private void UpdateBossOpenStatus()
	{
		BossCGMessage.CG_Get_BossList(true);
		BossCGMessage.CG_Get_BossRanking(1, true);
	}
	
	// 定时器触发，末杀死王者BOSS
	private void UpdateBossCloseStatus()
	{
		BossCGMessage.CG_Get_BossList(true);
		BossCGMessage.CG_Get_BossRanking(1, true);
	}
	
	private void ShowBossDetailInfo(params object[] obj)
	{
		bossData = WorldBossDataCenter.worldBossInfo;
		if (bossData == null)
		{
			return;
		}
		
		bossTempVO = WorldBossTemplateVODataCenter.GetTemplateVO(bossData.code);
		if (bossTempVO != null)
		{
			// A nonzero rolebuffid means the buff is active; the icon is drawn white then and gray
			// otherwise.
			isBuffTriggered = !(bossData.rolebuffid == 0);
			imgBuffIcon.SetColor(isBuffTriggered ? Color.white : Color.gray);
			worldBossBuffItem.SetBuffData(bossTempVO.playerskill, bossData.getbuffsurplustime, bossData.buffrole, isBuffTriggered);
			
			DisplayModelManager.ShowModel(bossTempVO.model);
			
			lblFightTime.text = bossData.statusexplain;
			
			imgBossType.SetImage(bossTempVO.bosstype);
			
			bossHeroTempVO = HeroTemplateVODataCenter.GetTemplateVO(bossTempVO.bossID);
			if (bossHeroTempVO != null)
			{
				lblBossName.text = StormLocalization.Get(bossHeroTempVO.nameType);
			}
		}
		
		constantVO = StaticDataCenter.GetConstVO();
		vipTmpl = RoleDataCenter.GetVipPrivilegeTemplateVo();
		if (constantVO != null && vipTmpl != null)
		{
			// Shows remaining attempts over the daily count from the constants, and only when both
			// the constants and the VIP template have loaded.
			lblTodayCanFightTimes.text = string.Format("{0}/{1}", bossData.surplustimes, constantVO.worldBossBattleCount);
		}
		
		varSlider.gameObject.SetActive(true);
		lblRemainBlood.gameObject.SetActive(true);
		varSlider.value = (float)bossData.hp/bossData.maxhp;
		// Integer percent, truncated: hp 40 of 10000 gives 4000/10000 = 0, which the check below
		// lifts to 1 since the boss is alive. Only hp 0 shows 0%.
		float boosHpPercent = bossData.hp * 100L / bossData.maxhp;
		//王者BOSS生命值这部分数据最低为1%(死亡除外)；
		if (boosHpPercent == 0 && bossData.hp > 0)
		{
			boosHpPercent = 1;
		}
		lblRemainBlood.text = String.Format("{0}%",boosHpPercent.ToString());
		
		// Other statuses leave the buttons and panels as they were.
		switch (bossData.status)
		{
			//未开始
			case (int)EmBossOpenStatus.PreStart:
				bossImg.GetComponent<UITexture>().shader = Shader.Find("Unlit/Transparent Colored");
				btnFight.gameObject.SetActive(false);
				btnBuyTimes.gameObject.SetActive(false);
				
				objCanFightPanel.SetActive(true);
				objBuyFightTimesPanel.SetActive(false);
				break;
			
			//开始
			case (int)EmBossOpenStatus.Start:
				bossImg.GetComponent<UITexture>().shader = Shader.Find("Unlit/Transparent Colored");
				if (bossData.surplustimes > 0)
				{
					btnFight.gameObject.SetActive(true);
					btnBuyTimes.gameObject.SetActive(false);

					objCanFightPanel.SetActive(true);
					objBuyFightTimesPanel.SetActive(false);
				}
				else
				{
					btnFight.gameObject.SetActive(false);
					btnBuyTimes.gameObject.SetActive(true);

                    objCanFightPanel.SetActive(false);
                    objBuyFightTimesPanel.SetActive(true);

					// The next purchase is number vipbuytimes + 1, and its price shows only while
					// the VIP level still allows another buy. For example, bossBuyCount 5 and
					// vipbuytimes 2 show 3/5 and an enabled button.
					worldBossBuyVO = WorldBossBuyDataCenter.GetTemplateVO(bossData.vipbuytimes + 1, true);
					if (worldBossBuyVO != null && vipTmpl != null && vipTmpl.bossBuyCount > bossData.vipbuytimes)
					{
						lblBuyTimesDiamond.text = worldBossBuyVO.price.ToString();
						objBuyTimesDiamond.SetActive(true);
					}
					else
					{
						lblBuyTimesDiamond.text = string.Empty;

						objBuyTimesDiamond.SetActive(false);
					}
					
					if (vipTmpl != null)
					{
						lblBuyFightTimes.text = string.Format("{0}/{1}", vipTmpl.bossBuyCount - bossData.vipbuytimes, vipTmpl.bossBuyCount);
						btnBuyTimes.isEnabled = (vipTmpl.bossBuyCount > bossData.vipbuytimes);
					}
					else
					{
						btnBuyTimes.isEnabled = false;
					}
				}
				break;
		}
		
		lblCurrentHarm.text = MUtils.FormatNumber(bossData.hurt);
		// Rank 0 or any rank beyond 100 shows the WorldBoss_Rank_Up100 text instead of a number.
		lblMyRank.text = (bossData.ranking == 0 || bossData.ranking > 100) ?
			StormLocalization.Get("WorldBoss_Rank_Up100") :
			bossData.ranking.ToString();
	}
	
	//挑战
	public void OnFightBtnClicked()
	{
		if (bossData != null)
		{
			if (bossData.surplustimes > 0)
			{
				// Subtracts the attempt locally before sending the battle request, and marks the
				// battle type as world boss.
				bossData.surplustimes -= 1;
				PvpDataCenter.pvpType = EmPVPType.WorldBoss;
				
				BossCGMessage.CG_Boss_battle(bossData.key, true);
			}
			else
			{
				MUtils.ShowNotice(StormLocalization.Get("WorldBoss_Remain_FightTimes_NotEnough"));
			}
		}
	}

	//购买挑战次数（战胜BOSS之后的界面可以更新数据，目前而言可以逻辑上是一样的，放在一起（2017-03-03）
	public void OnBuyFightTimesClicked()
	{
		// Depends on the price cached by ShowBossDetailInfo, so nothing happens until boss data
		// shows the player out of attempts.
		if (bossData != null && worldBossBuyVO != null && bossData.surplustimes <= 0)
		{
			//策划改需求从0开始计数
			if (vipTmpl != null && vipTmpl.bossBuyCount - bossData.vipbuytimes > 0)
			{
				// Too few diamonds opens the material source panel for diamonds; otherwise the
				// purchase request is sent.
				if (RoleDataCenter.roleInfoData.roleResBean.diamond < worldBossBuyVO.price)
				{
					UIPanelManagerGlobal.GetInstance().OpenPanel(
						"MaterialOriginPanel", 0, EItemType.Diamond);
				}
				else
				{
					BossCGMessage.CG_Buy_BattleCount(true);
				}
			}
			else
			{
				MUtils.ShowNotice(StormLocalization.Get("WorldBoss_Remain_BuyFightTimes_NotEnough"));
			}
		}
	}
	
	public void RefreshRankInfoList(GC_Get_BossRanking_Msg msg)
	{
		// Type 1 is the current ranking, requested on open and by the timers. Any other type, such
		// as 2 from the last-rank button, goes to the rank panel.
		if (msg.ranktype == 1)
		{
			RefreshRankGrid(msg.roleList);
		}
		else
		{
			preBossRankMsg = msg.roleList;
			//上次挑战排行榜
            rankPanel.OpenPanel(preBossRankMsg);
		}
	}
	
	public void RefreshRankGrid(List<BossRole> rankMsg)
	{
		// The grid is cleared first, so an empty or null list leaves it empty with the no-rank
		// label showing.
		gridRank.ClearObjList();
		
		if (rankMsg == null || rankMsg.Count == 0)
		{
			lblNoRank.gameObject.SetActive(true);
			return;
		}
		lblNoRank.gameObject.SetActive(false);
		
		// harmRankData is created once and is cleared and refilled on each refresh rather than
		// reallocated.
		if (harmRankData == null)
		{
			harmRankData = new List<BossRankData>();
		}
		harmRankData.Clear();
		foreach (BossRole ss in rankMsg)
		{
			BossRankData data = new BossRankData();
			data.rankInfo = ss;
			harmRankData.Add(data);
		}
		
		gridRank.SetInfoList(harmRankData, prefabRankItem, false);
	}
	
	public void OnBtnLastRankClicked()
	{
		BossCGMessage.CG_Get_BossRanking(2, true);
	}
	
	public void OnHelpBtnClicked()
	{
		UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("WorldBossHelp"));
	}
	
	public void OnHarmRankBtnClicked()
	{
		// The award panel opens only after boss data has arrived.
		if (bossData != null)
		{
			awardPanel.OpenPanel();
		}
	}
	
	//改变英雄按钮
	public void OnChangeTeamBtnClicked()
	{
		UIPanelManagerMainCity.GetInstance().OpenPanel("ArenaLineUpPanel");
	}
	#endregion
}

/*
 * Shows the score, target and time widgets for daily battles. For daily battles, Init loads the
 * reward template and bonus tiers of the current daily instance, then picks widgets by mode. Elite
 * battles get a full star bar; kill, boss and NPC modes get a score plus their own widgets; any
 * other mode disables the component. The mode setters turn kills or health into a value that
 * SetScore converts to a reward count, and each setter returns at once outside its own mode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBattlePanelDaily : MonoBehaviour
{
	public GameObject goScore;
	public UIImageCtrl imageScore;
	public UILabel labelScore;
	public UIStarProgress starProgress;
	public GameObject goLimitTime;
	public UILabel enemyNumber;
	public UILabel labelTime;
	public GameObject goProtectNPC;
	public UILabel labelTarget;
	public static string[] iconScores = new string[0];
	private RewardTemplateVO rewardTemp;
	private List<BonusTemplateVO> bonusTempList = new List<BonusTemplateVO>();
	public void Init()
	{
		if (Main.battleType == BattleType.DAILY_BATTLE)
		{
			base.enabled = true;
			this.rewardTemp = RewardTemplateVODataCenter.GetTemplateVO(DailyInstanceDataCenter.curInstance.rewardType, true);
			// bonusType is a comma-separated list of bonus template ids, read in order.
			// Convert.ToInt32 throws on any entry that is not a number.
			string[] array = DailyInstanceDataCenter.curInstance.bonusType.Split(new char[]
			{
				','
			});
			this.bonusTempList.Clear();
			for (int i = 0; i < array.Length; i++)
			{
				this.bonusTempList.Add(BonusTemplateVODataCenter.GetTemplateVO(Convert.ToInt32(array[i]), true));
			}
		}
		if (Main.isXtreme == BattleXtreme.ELITE)
		{
			this.goScore.SetActive(false);
			this.enemyNumber.gameObject.SetActive(false);
			this.goProtectNPC.SetActive(false);
			this.starProgress.gameObject.SetActive(true);
			this.starProgress.SetProgress(1f);
		}
		else
		{
			switch (Main.gameMode)
			{
			case EBattleGameMode.DAILY_KILL:
				this.goScore.SetActive(true);
				this.enemyNumber.gameObject.SetActive(true);
				this.goProtectNPC.SetActive(false);
				this.starProgress.gameObject.SetActive(false);
				this.imageScore.SetImage(9000502);
				this.SetEnemykilled(0, 0);
				break;
			case EBattleGameMode.DAILY_BOSS:
				this.goScore.SetActive(true);
				this.enemyNumber.gameObject.SetActive(false);
				this.goProtectNPC.SetActive(false);
				this.starProgress.gameObject.SetActive(false);
				this.imageScore.SetImage(9000504);
				// The starting values show an untouched boss (value 0) here and a full-health NPC
				// (value 10000) below.
				this.SetBossHp(100L, 100L);
				break;
			case EBattleGameMode.DAILY_NPC:
				this.goScore.SetActive(true);
				this.enemyNumber.gameObject.SetActive(false);
				this.goProtectNPC.SetActive(true);
				this.starProgress.gameObject.SetActive(false);
				this.labelTarget.text = StormLocalization.Get(DailyInstanceDataCenter.curInstance.targetDes, new object[0]);
				this.imageScore.SetImage(9000509);
				this.SetNpcHp(100L, 100L);
				break;
			default:
				this.goScore.SetActive(false);
				this.enemyNumber.gameObject.SetActive(false);
				this.goProtectNPC.SetActive(false);
				this.starProgress.gameObject.SetActive(false);
				base.enabled = false;
				break;
			}
		}
		this.goLimitTime.SetActive(false);
	}
	public void SetScore(int value)
	{
		// Integer division: each full rewardValues of value earns itemNum. Then the itemNum of a
		// bonus tier is added: the last tier, in list order, whose bonusValues1 is below value,
		// with the scan stopping at the first tier that is not below; tier 0 is used if none
		// qualifies. Example: rewardValues 100, itemNum 2, tiers 100/300/500 giving 1/3/5, value
		// 350 gives 3*2 = 6, tier 1 adds 3, and the label shows 9.
		int score = value / this.rewardTemp.rewardValues;
		score *= this.rewardTemp.itemNum;
		int bonusIndex = 0;
		for (int i = 0; i < this.bonusTempList.Count; i++)
		{
			if (value > this.bonusTempList[i].bonusValues1)
			{
				bonusIndex = i;
			}
			else
			{
				break;
			}
		}
		score += this.bonusTempList[bonusIndex].itemNum;
		this.labelScore.text = score.ToString();
	}
	public void SetEnemykilled(int numberKilled, int numberDied)
	{
		if (Main.gameMode != EBattleGameMode.DAILY_KILL)
		{
			return;
		}
		this.SetScore(numberKilled);
		// Enemies left subtracts every enemy that died, not only the kills.
		int enemiesLeft = LevelManagerBattle.instance.totalMonsterNum - numberDied;
		this.enemyNumber.text = enemiesLeft.ToString();
	}
	public void SetNpcHp(long maxHp, long curhp)
	{
		if (Main.gameMode != EBattleGameMode.DAILY_NPC)
		{
			return;
		}
		if (curhp > maxHp)
		{
			curhp = maxHp;
		}
		if (curhp < 0L)
		{
			curhp = 0L;
		}
		// Clamped health is mapped to 0..10000 of the remaining share; for example, 750 of 1000
		// gives 7500.
		int value = (int)(curhp * 10000f / maxHp);
		this.SetScore(value);
	}
	public void SetBossHp(long maxHp, long curhp)
	{
		if (Main.gameMode != EBattleGameMode.DAILY_BOSS)
		{
			return;
		}
		if (curhp > maxHp)
		{
			curhp = maxHp;
		}
		if (curhp < 0L)
		{
			curhp = 0L;
		}
		// The value is inverted so it grows as the boss loses health; for example, 250 of 1000
		// left gives 7500.
		int value = (int)(10000f - curhp * 10000f / maxHp);
		this.SetScore(value);
	}
	public void ShowCountDownTime(int time, int timeLimit)
	{
		int timeLeft = timeLimit - time;
		if (timeLeft < 0)
		{
			timeLeft = 0;
		}
		this.goLimitTime.SetActive(true);
		if (Main.isXtreme == BattleXtreme.ELITE)
		{
			// The star bar uses the raw remaining share, before GetTime converts it.
			this.starProgress.SetProgress((float)timeLeft / (float)timeLimit);
		}
		timeLeft = (int)StaticDataCenter.GetTime(timeLeft);
		int minutes = timeLeft / 60;
		int seconds = timeLeft % 60;
		// Example: if GetTime yields 125, the label reads 02:05.
		this.labelTime.text = string.Format("{0:00}:{1:00}", minutes, seconds);
	}
}

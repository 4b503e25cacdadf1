/*
 * Drives the battle HUD. InitBattlePanel opens the panel and resets every widget; battle code then
 * calls the Show and Set methods to update mana, skill names, boss health, damage tips and the
 * skill bar. Update runs the enemy spawn countdown fill from the time passed to InitBattlePanel.
 * The pause, speed, restart and return buttons call into Main and LevelManagerBattle, and restart
 * and return call Main.Resume before acting. Daily-battle values are passed on to a
 * UIBattlePanelDaily, which is taken from this object when not assigned.
 */
using cmd;
using TNetSdk;
using UnityEngine;

public class UIBattlePanel : UIPanelCtrlBase
{
	private const float SHOW_SKILL_NAME_DURATION = 2f;
	private bool canPlayCD;
	private float curTotalTime;
	private int maxSpwanTime;
	public UISprite spwanEnemyCDObj;
	public GameObject stopPanelObj;
	public GameObject pausePanel;
	public GameObject castSkillBlack;
	public BossInfoCtrl bossInfo;
	public EnergySliderCtrl energyCtrl;
	public BattleTipSkill battleTipSkill;
	public UIFollowMainCam uiSkillName;
	public UILabel labelSkillName;
	public GameObject goInformation;
	public GameObject skillBarGo;
	public BattleUISkillCtrl[] skillTable;
	public UILabel skillTip;
	public TweenPosition skillBarTween;
	public VoidDelegate skillBarTweenFinishedNotify;
	public BattleTutorialCtrl tutorialCtrl;
	public GameObject btnPauseDamageObj;
	public GameObject btnGameSpeedObj;
	public UILabel labelGameSpeed;
	public UIBattlePanelDaily uiDaily;
	public GameObject heroListGo;
	public UISuperGrid heroGrid;
	public GameObject heroItemPrefab;
	/// <summary>
	/// While false, ShowEnergyBall does nothing; ShowSkillBar keeps this flag in step with the bar.
	/// </summary>
	private bool isSkillBarVisible = true;
	private void Awake()
	{
		// The speed button shows only when Main.myIcon is 1, and the pause button only once
		// function 32 is unlocked.
		this.ShowGameSpeed(Main.myIcon == 1);
		if (!RoleDataCenter.IsFunctionOpened(32))
		{
			this.btnPauseDamageObj.SetActive(false);
		}
		else
		{
			this.btnPauseDamageObj.SetActive(true);
		}
	}
	private void Update()
	{
		if (this.canPlayCD)
		{
			this.curTotalTime += Time.deltaTime;
			// maxSpwanTime is in milliseconds and curTotalTime in seconds, hence the factor of
			// 1000. Example: maxTime 5000 after 2 seconds gives (5000 - 2000) / 5000 = 0.6; once
			// elapsed time passes 5000 ms the countdown stops updating.
			this.spwanEnemyCDObj.fillAmount = ((float)this.maxSpwanTime - this.curTotalTime * 1000f) / (float)this.maxSpwanTime;
			if (this.curTotalTime * 1000f > (float)this.maxSpwanTime)
			{
				this.canPlayCD = false;
			}
		}
	}
	public void InitBattlePanel(int totalLife, int maxMana, int startMana, int maxTime)
	{
		this.uimgr.OpenPanel(this._panelID, new object[0]);
		this.skillBarGo.SetActive(true);
		if (this.skillTip != null)
		{
			// The tip label is shared with all skill controls through a static field and stays
			// hidden until needed.
			BattleUISkillCtrl.labelTip = this.skillTip;
			this.skillTip.gameObject.SetActive(false);
		}
		this.ClearAllSkill();
		this.uiSkillName.gameObject.SetActive(false);
		this.heroListGo.SetActive(false);
		this.labelGameSpeed.text = "1";
		this.stopPanelObj.SetActive(false);
		this.pausePanel.SetActive(false);
		this.bossInfo.gameObject.SetActive(false);
		this.energyCtrl.Clear();
		this.ChangeSkillSlider(maxMana, startMana);
		this.curTotalTime = 0f;
		this.canPlayCD = true;
		this.maxSpwanTime = maxTime;
		// Init runs on every battle start, so the daily sub-panel re-reads the current battle mode
		// each time.
		if (this.uiDaily == null)
		{
			this.uiDaily = base.GetComponent<UIBattlePanelDaily>();
		}
		if (this.uiDaily == null)
		{
			Debug.LogError("UIBattlePanelDaily is not found.");
		}
		else
		{
			this.uiDaily.Init();
		}
		this.tutorialCtrl.ShowTutorial();
	}
	public void ShowCountDownTime(int time, int timeLimit)
	{
		if (this.uiDaily == null)
		{
			return;
		}
		this.uiDaily.ShowCountDownTime(time, timeLimit);
	}
	public void ShowEnergyBall(Vector3 posFrom, int mana)
	{
		if (!this.isSkillBarVisible)
		{
			return;
		}
		this.energyCtrl.ShowManaBall(posFrom, mana);
	}
	public void ChangeSkillSlider(int maxMana, int curMana)
	{
		this.energyCtrl.SetSlider(maxMana, curMana);
	}
	public void ShowSkillName(Transform ownerTrans, string skillName, float yOffset)
	{
		this.labelSkillName.text = skillName;
		this.uiSkillName.SetFollow(ownerTrans, 0f, yOffset);
		// The skill name hides itself after SHOW_SKILL_NAME_DURATION, two seconds.
		this.uiSkillName.SetDeactiveTime(2f);
		this.uiSkillName.gameObject.SetActive(true);
	}
	public void ClearAllSkill()
	{
		for (int i = 0; i < this.skillTable.Length; i++)
		{
			this.skillTable[i].InitSkillCtrl(null);
		}
	}
	public void ChangeHeroSkillUI(int skillIndex, SkillAIHero heroSkill)
	{
		// skillIndex must be a valid index of skillTable.
		this.skillTable[skillIndex].gameObject.SetActive(true);
		this.skillTable[skillIndex].InitSkillCtrl(heroSkill);
	}
	public void InitBossInfo(long maxHp, int num, string name, int iconid)
	{
		this.bossInfo.gameObject.SetActive(true);
		this.bossInfo.InitBossHp(maxHp, num, name);
	}
	public void HideBossInfo()
	{
		this.bossInfo.ReadyToHide();
	}
	public void SetBossInfo(long maxHp, long curhp)
	{
		this.bossInfo.SetBossHp(maxHp, curhp);
		// Daily boss battles also score by boss health, so the values are passed to the daily
		// panel too.
		if (Main.battleType == BattleType.DAILY_BATTLE && Main.gameMode == EBattleGameMode.DAILY_BOSS)
		{
			this.uiDaily.SetBossHp(maxHp, curhp);
		}
	}
	public void ShowCastSkillBlack(bool show)
	{
		this.castSkillBlack.gameObject.SetActive(show);
	}
	public void ShowBattleTips(int damageNum, Vector3 showPos)
	{
		this.battleTipSkill.ShowTotalDamage(damageNum, showPos);
	}
	public void ShowSkillBar(bool bShow)
	{
		if (bShow)
		{
			this.skillBarTween.PlayForward();
		}
		else
		{
			// Hiding skips the tween and snaps the bar straight to its start position.
			this.skillBarTween.transform.localPosition = this.skillBarTween.from;
		}
		this.isSkillBarVisible = bShow;
	}
	public void ShowGameSpeed(bool show)
	{
		this.btnGameSpeedObj.SetActive(show);
	}
	public void OnGameSpeed()
	{
		// The label text is the only record of the speed step: 1 goes to 2, 2 to 3, and 3 back to
		// 1. Any other text leaves the speed unchanged.
		if (this.labelGameSpeed.text == "1")
		{
			this.labelGameSpeed.text = "2";
			Main.SetGameSpeed(2f);
		}
		else if (this.labelGameSpeed.text == "2")
		{
			this.labelGameSpeed.text = "3";
			Main.SetGameSpeed(3f);
		}
		else if (this.labelGameSpeed.text == "3")
		{
			this.labelGameSpeed.text = "1";
			Main.SetGameSpeed(1f);
		}
	}
	public void OnPauseGame()
	{
		// While function 32 is locked, the unlock tip from its template is shown instead of
		// pausing.
		if (!RoleDataCenter.IsFunctionOpened(32))
		{
			NewFunctionTemplateVO templateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(32, true);
			MUtils.ShowNotice(StormLocalization.Get(templateVO.clickTips, new object[0]), null, null);
			return;
		}
		// Club PvE battles use pausePanel and other battles use stopPanelObj; OnContinueGame hides
		// both.
		if (Main.IsInClubPveBattle())
		{
			this.pausePanel.SetActive(true);
		}
		else
		{
			this.stopPanelObj.SetActive(true);
		}
		Main.Pause();
	}
	public void OnContinueGame()
	{
		Main.Resume();
		this.stopPanelObj.SetActive(false);
		this.pausePanel.SetActive(false);
	}
	public void OnRestartGame()
	{
		Main.Resume();
		LevelManagerBattle.instance.Restart();
	}
	public void OnBackMainCity()
	{
		Main.Resume();
		EffectPoolManager.StopAllEffect();
		LevelManagerBattle.instance.StopLevel();
		Main.StartCityScene();
	}
	public void OnSkillBarTweenFinished()
	{
		if (this.skillBarTweenFinishedNotify != null)
		{
			this.skillBarTweenFinishedNotify();
		}
	}
}

/*
 * HUD for mass PvP battles. InitPanel opens the panel and resets the skill-name label, speed label
 * and stop panel. Battle code then calls the Show methods for skill names, the cast-skill overlay
 * and damage tips. The speed, pause, restart and return buttons call into Main and
 * LevelManagerMassPVP, and restart and return call Main.Resume before acting.
 */
using cmd;
using cmd.MassPVP;
using TNetSdk;
using UnityEngine;

public class UIMassPVPPanel : UIPanelCtrlBase
{
	private const float SHOW_SKILL_NAME_DURATION = 2f;
	public GameObject stopPanelObj;
	public GameObject castSkillBlack;
	public BattleTipSkill battleTipSkill;
	public UIFollowMainCam uiSkillName;
	public UILabel labelSkillName;
	public GameObject goInformation;
	public GameObject btnPauseDamageObj;
	public GameObject btnGameSpeedObj;
	public UILabel labelGameSpeed;
	private void Awake()
	{
		// The speed button shows only when Main.myIcon is 1, and the pause button only once
		// function 32 is open.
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
	}
	public void InitPanel()
	{
		this.uimgr.OpenPanel(this._panelID, new object[0]);
		this.uiSkillName.gameObject.SetActive(false);
		this.labelGameSpeed.text = "1";
		this.stopPanelObj.SetActive(false);
	}
	public void ShowSkillName(Transform ownerTrans, string skillName, float yOffset)
	{
		this.labelSkillName.text = skillName;
		this.uiSkillName.SetFollow(ownerTrans, 0f, yOffset);
		this.uiSkillName.SetDeactiveTime(2f);
		this.uiSkillName.gameObject.SetActive(true);
	}
	public void ShowCastSkillBlack(bool show)
	{
		this.castSkillBlack.gameObject.SetActive(show);
	}
	public void ShowBattleTips(int damageNum, Vector3 showPos)
	{
		this.battleTipSkill.ShowTotalDamage(damageNum, showPos);
	}
	public void ShowGameSpeed(bool show)
	{
		this.btnGameSpeedObj.SetActive(show);
	}
	public void OnGameSpeed()
	{
		// Cycles the speed 1, 2, 3 by the label text; any other text changes nothing.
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
		// Pausing works only while LevelManagerMassPVP reports fighting. While function 32 is
		// locked, its unlock tip is shown instead.
		if (!LevelManagerMassPVP.IsFighting())
		{
			return;
		}
		if (!RoleDataCenter.IsFunctionOpened(32))
		{
			NewFunctionTemplateVO templateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(32, true);
			MUtils.ShowNotice(StormLocalization.Get(templateVO.clickTips, new object[0]), null, null);
			return;
		}
		this.stopPanelObj.SetActive(true);
		Main.Pause();
	}
	public void OnContinueGame()
	{
		Main.Resume();
		this.stopPanelObj.SetActive(false);
	}
	public void OnRestartGame()
	{
		Main.Resume();
		LevelManagerMassPVP.instance.Restart();
	}
	public void OnBackMainCity()
	{
		Main.Resume();
		EffectPoolManager.StopAllEffect();
		LevelManagerMassPVP.instance.StopLevel();
		Main.StartCityScene();
	}
}

/*
 * Runs the PVP battle HUD. Init resets the widgets, fills both sides from PvpDataCenter and starts
 * the intro. Update polls pvpPanelStart.UpdateAnim until it reports the end, then StartScreenOver
 * hides the intro, starts the level through LevelManagerPVP, and the HUD is shown. Per-hero calls
 * are routed to the left or right PvpPanelInfo by a bool. The skip button skips the battle when
 * CanSkipPlay allows it. Otherwise, in Tower battles it cycles playback speed, which is kept in
 * the static lastPlaySpeed and reset to x1 when the panel closes.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpPanel : UIPanelCtrlBase
{
    public const string SKIP_BUTTON_OPEN = "button_small";
    public const string SKIP_BUTTON_CLOSE = "Jump_B";

    public PvpPanelStart pvpPanelStart;
    public GameObject roundObj;
    public UILabel labelRoundNum;
    public GameObject comboSkillObj;
    public UILabel comboSkillNum;
    public GameObject skillDamageObj;
    public UILabel skillDamageNum;
    public PvpPanelInfo leftPvpInfo;
    public PvpPanelInfo rightPvpInfo;
    public GameObject commonCtrls;
    public GameObject goCastSkillBlack;
    public UISprite sprCastSkillBlack;
    public UISprite sprSkip;
    public UILabel labelSkip;

    private bool needUpdate;
    private BattleBehaviorDamage behaviorDamage;
    private BattleBehaviorCombo comboBehavior;
    private bool canPlaySpeed3;
    /// <summary>
    /// Static, so the value outlives this panel instance and is shared by every PvpPanel.
    /// </summary>
    private static int lastPlaySpeed = 1;
    /// <summary>
    /// Set by ShowSkipButton. It decides whether SkipPlay skips the battle or, in Tower mode,
    /// cycles the speed.
    /// </summary>
    public bool canSkipPlay = false;

    public void Init()
    {
        sprSkip.gameObject.SetActive(true);
        // Must run before Update first fires, because Update reads canSkipPlay to decide whether
        // to reapply the speed.
        ShowSkipButton ();
        leftPvpInfo.gameObject.SetActive(false);
        rightPvpInfo.gameObject.SetActive(false);
        commonCtrls.SetActive(false);
        goCastSkillBlack.SetActive(false);
        comboSkillObj.SetActive(false);
        roundObj.SetActive(false);
        skillDamageObj.SetActive(false);
        // Round label shown until SetRound supplies the first value.
        labelRoundNum.text = "20";

        leftPvpInfo.InitPlayerInfo(PvpDataCenter.leftInfo);
        rightPvpInfo.InitPlayerInfo(PvpDataCenter.rightInfo);

        // Turns on the intro polling in Update. StartScreenOver clears it, so the hand-off happens
        // once.
        needUpdate = true;
        pvpPanelStart.Init();
    }

    protected override void _OnClose()
    {
        ClearHeroList();
    }

    public void ClearHeroList()
    {
        // Restores normal game speed. PlaySpeed also stores 1 into lastPlaySpeed.
        if (lastPlaySpeed > 1)
        {
            // apply x1 speed after pvp finish
            PlaySpeed(1);
        }

        leftPvpInfo.ClearHeroList();
        rightPvpInfo.ClearHeroList();
    }

    private void Update()
    {
        // The && stops UpdateAnim from being called once needUpdate is false. UpdateAnim returns
        // true only on the frame the VS countdown ends.
        if (needUpdate && pvpPanelStart.UpdateAnim())
        {
            StartScreenOver();
            leftPvpInfo.gameObject.SetActive(true);
            rightPvpInfo.gameObject.SetActive(true);
            commonCtrls.SetActive(true);
            roundObj.SetActive(true);

            // apply last user skip choice
            if (!canSkipPlay && PvpDataCenter.pvpType == EmPVPType.Tower)
            {
                // The stored speed is reapplied only in Tower battles where skipping is not
                // allowed, the one case where the button acts as a speed control.
                PlaySpeed(lastPlaySpeed);
            }
        }
    }

    private void StartScreenOver()
    {
        needUpdate = false; //play the battle animation only once
        pvpPanelStart.HidePanel();
        // Hides the intro and starts the level. SkipPlay also calls this if the intro is still
        // running.
        LevelManagerPVP.instance.StartScreenOver();
    }

    public void InitHeroInfo(bool left, string roleName, long maxHp, int traitLv, int fightCap, int skillNum, HeroTemplateVO heroVO, List<int> buffList, int curMp)
    {
        if (left)
        {
            leftPvpInfo.InitHero(roleName, maxHp, traitLv, fightCap, skillNum, heroVO, buffList, curMp);
        }
        else
        {
            rightPvpInfo.InitHero(roleName, maxHp, traitLv, fightCap, skillNum, heroVO, buffList, curMp);
        }
    }

    public void SetRound(short round)
    {
        labelRoundNum.text = round.ToString();
    }

    public void ChangeHeroBuff(bool left, List<int> buffList)
    {
        if (left)
        {
            leftPvpInfo.ChangeHeroBuff(buffList);
        }
        else
        {
            rightPvpInfo.ChangeHeroBuff(buffList);
        }
    }

    public void ClearOneHeroIcon(bool left, int heroIndex)
    {
        if (left)
        {
            leftPvpInfo.ClearOneHeroIcon(heroIndex);
        }
        else
        {
            rightPvpInfo.ClearOneHeroIcon(heroIndex);
        }
    }

    public void SetHeroInfo(bool left, long curHp, long maxHp, int curMp, int maxMp)
    {
        if (left)
        {
            leftPvpInfo.SetHeroInfo(curHp, maxHp, curMp, maxMp);
        }
        else
        {
            rightPvpInfo.SetHeroInfo(curHp, maxHp, curMp, maxMp);
        }
    }

    public void ShowSkillDamage(long damage)
    {
        if(behaviorDamage == null)
        {
            // The component is added once on first use and reused. Init restarts its effect for
            // each new damage number.
            behaviorDamage = skillDamageObj.AddComponent<BattleBehaviorDamage>();
        }
        skillDamageNum.text = damage.ToString();
        behaviorDamage.Init(skillDamageObj.transform);
    }

    /// <summary>
    /// A combo of 0 or less hides the combo display instead of playing it.
    /// </summary>
    public void SetHeroSkillCombo(int combo = 0)
    {
        if (combo > 0)
        {
            if (comboBehavior == null)
            {
                comboBehavior = comboSkillObj.AddComponent<BattleBehaviorCombo>();
            }
            comboSkillNum.text = combo.ToString();
            comboBehavior.Init(comboSkillNum);
        }
        else
        {
            comboSkillObj.SetActive(false);
        }
    }

    public void SetHeroKillCombo(bool left, int combo)
    {
        if (left)
        {
            leftPvpInfo.SetHeroKillCombo(left, combo);
        }
        else
        {
            // Both branches pass true as isMe (left in the first branch, !left in the second), so
            // either side shows its combo when combo > 0.
            rightPvpInfo.SetHeroKillCombo(!left, combo);
        }
    }

    public void ShowCastSkillBlack(bool show, bool me, int skillIndex)
    {
        goCastSkillBlack.gameObject.SetActive(show);
        // Skill index 3 gets a fully opaque backdrop. Every other index gets 0.75.
        if (skillIndex == 3)
        {
            sprCastSkillBlack.alpha = 1.0f;
        }
        else
        {
            sprCastSkillBlack.alpha = 0.75f;
        }

        // The side's own call is made only when the backdrop is being hidden.
        if (!show)
        {
            if (me)
            {
                leftPvpInfo.ShowCastSkillBlack(skillIndex);
            }
            else
            {
                rightPvpInfo.ShowCastSkillBlack(skillIndex);
            }
        }
    }

    public void ShowSkipButton()
    {
        // Three outcomes. Skippable battles show the skip label. Tower battles show the current
        // speed as "x N". All others show a different button sprite with the skip label.
        canSkipPlay = CanSkipPlay ();
        if (canSkipPlay)
        {
            sprSkip.spriteName = SKIP_BUTTON_OPEN;
            labelSkip.text = StormLocalization.Get ("Battle_jump");

        }
        else if (PvpDataCenter.pvpType == EmPVPType.Tower)
        {
            // Speed x3 is unlocked by meeting either the VIP threshold or the role-level threshold
            // from the constant table.
            canPlaySpeed3 = ((RoleDataCenter.roleInfoData.roleInfoBean.vipLv >= StaticDataCenter.GetConstVO().towerSpeedThreeVIP) ||
                (RoleDataCenter.roleInfoData.roleInfoBean.lv >= StaticDataCenter.GetConstVO().towerSpeedThreeLevel));

            sprSkip.spriteName = SKIP_BUTTON_OPEN;
            if (labelSkip != null)
            {
                labelSkip.text = "x " + lastPlaySpeed;
            }
        }
        else
        {
            sprSkip.spriteName = SKIP_BUTTON_CLOSE;
            labelSkip.text = StormLocalization.Get("Battle_jump");
        }
    }

    public void PlaySpeed(int speed)
    {
        lastPlaySpeed = speed;
        Main.SetGameSpeed(speed);

        if (labelSkip != null)
        {
            labelSkip.text = "x " + lastPlaySpeed;
        }
    }

    /// <summary>
    /// Cycles 1 → 2 → 3 → 1. From 2 without the x3 unlock, it shows a tip naming the level and VIP
    /// thresholds and drops back to 1. Any value other than 1 or 2 goes to 1.
    /// </summary>
    public void OnPlaySpeed()
    {
        if (lastPlaySpeed == 1)
        {
            PlaySpeed(2);
        }
        else if (lastPlaySpeed == 2)
        {
            if (canPlaySpeed3)
            {
                PlaySpeed(3);
            }
            else
            {
                // The format arguments are the level threshold first, then the VIP threshold.
                string text = string.Format(StormLocalization.Get("speedThreeSkip"), StaticDataCenter.GetConstVO().towerSpeedThreeLevel, StaticDataCenter.GetConstVO().towerSpeedThreeVIP);
                UIPopTipsManager.PopText(text, true, "ffffff");
                PlaySpeed(1);
            }
        }
        else
        {
            PlaySpeed(1);
        }
    }

    /// <summary>
    /// <para>vip privilege</para>
    /// <para>global boss pvp</para> 
    /// <para>debug module for 1</para>
    /// </summary>
    private bool CanSkipPlay()
    {
        // Checks run in order. World and club boss battles can always be skipped. Tower battles
        // are decided only by the tower data. Any other type is skippable when the role level
        // reaches feature template 40's open level or the VIP privilege's pvpSkip is positive.
        if (PvpDataCenter.pvpType == EmPVPType.WorldBoss || PvpDataCenter.pvpType == EmPVPType.ClubBoss)
        {
            return true;
        }

        // for debug used
        if (Main.myIcon == 1)
        {
            return true;
        }

        if (PvpDataCenter.pvpType == EmPVPType.Tower)
        {
            return InfiniteTowerDataCenter.CouldSKipPVP();
        }

        if (RoleDataCenter.roleInfoData.roleInfoBean.lv >= NewFunctionTemplateVODataCenter.GetTemplateVO (40).openLv) 
        {
            return true;
        }
        VipPrivilegeTemplateVO privilegeTemplateVo = RoleDataCenter.GetVipPrivilegeTemplateVo ();
        if (privilegeTemplateVo.pvpSkip > 0) 
        {
            return true;
        }
        return false;
    }

    public void SkipPlay()
    {
        // When skipping is not allowed, non-Tower battles show a tip and Tower battles cycle the
        // speed instead.
        if (!canSkipPlay)
        {
            if (PvpDataCenter.pvpType != EmPVPType.Tower)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("clickTips40"), false, "ffffff");
            }
            else
            {
                OnPlaySpeed();
            }
            return;
        }

        // If the intro is still running, it is ended first so the level has started before
        // SkipBattle is called.
        if (needUpdate)
        {
            StartScreenOver();
        }
        LevelManagerPVP.instance.SkipBattle();
    }
}

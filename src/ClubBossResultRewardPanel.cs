/*
 * Runs the club boss result screen. SetWorldBossData hides every element with InitUI, stores the
 * battle result and starts a chain of animations, where each step's completion callback starts the
 * next. Outside a club PvP battle the chain runs title, three stars, then the reward grid with
 * damage and remaining-HP labels, then the replay and OK buttons; inside one, the title leads
 * straight to the buttons. ShowOKBtn then shows a re-fight button while dares remain, or else a
 * buy button whose price and remaining purchases come from ClubDataCenter.currentClubBossMsg. A
 * purchase answered through the BUY_DARE_NUM callback adds one dare locally and redraws the
 * buttons, and the OK button clears the shared result before changing scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClubBossResultRewardPanel : MonoBehaviour
{
    /// <summary>
    /// Each animation component below is hidden by InitUI and switched on only when the sequence
    /// reaches it, so the order of the callbacks decides what the player sees and when.
    /// </summary>
    public FbJieSuanWinTitleAnimation titleAnimation;
    public FbJieSuanStarAnimation starAnimation;
    public FbJieSuanWinAwardGridAnimation awardGridAnimation;
    public FbJieSuanWinBtnAnimation okBtnAnimation;
    public FbJieSuanWinBtnAnimation replayBtnAnimation;
    public FbJieSuanWinBtnAnimation reFightBtnAnimation;
    public FbJieSuanWinBtnAnimation buyFightTimesNormalBtnAnimation;
    public FbJieSuanWinBtnAnimation buyFightTimesGrayBtnAnimation;

    public AwardGridCtrl awardGrid;
    public UILabel lblHarm;
    public UILabel lblLeftBlood;
    public UILabel lblLeftFightTimes;
    public UILabel lblLeftBuyTimes;
    public UILabel lblBuyFightTimesCostDiamond;
    public UILabel lblLeftBuyTimesGray;

    /// <summary>
    /// Result held since the last SetWorldBossData call. When opened through OnOpenPanel it is the
    /// object held in PvpDataCenter.clubBossBattleResult, so the canDareNum changes made here and
    /// in RefreshClubChallegeTimes act on that one object.
    /// </summary>
    GC_CLUBBOSS_DARE_Msg clubBossresultMsg;

    clubBossTemplate CurrentBossInfo;
    /// <summary>
    /// Reused buffer holding copies of the message's rewards; it is cleared on each ShowAwardGrid
    /// call so entries never pile up across results.
    /// </summary>
    List<RewardData> rewardDataLst = new List<RewardData>();

    public bool test=false;

    void Update()
    {
        // Inspector switch: setting test replays the current shared result once, then turns itself
        // off so it does not rerun every frame.
        if (test)
        {
            SetWorldBossData(PvpDataCenter.clubBossBattleResult);
            test = false;
        }
    }

    void InitUI()
    {
        // Resets all result elements to hidden so a second call never shows leftovers from the
        // previous result before its own animations reach them.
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

    public void OnOpenPanel()
    {
        this.gameObject.SetActive(true);
        SetWorldBossData(PvpDataCenter.clubBossBattleResult);
        // Purchase results arrive through RefreshClubChallegeTimes. OnClosePanel removes this
        // callback, so each open needs a matching close or a hidden panel keeps reacting to
        // purchases.
        DynamicDataCenter.RequestData(EmDataType.BUY_DARE_NUM, RefreshClubChallegeTimes, true);
    }

    public void OnClosePanel()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.BUY_DARE_NUM, RefreshClubChallegeTimes);

        this.gameObject.SetActive(false);
    }

    void RefreshClubChallegeTimes(params object[] paras)
    {
        // An empty callback carries no purchase result, so the counters stay unchanged.
        if (paras == null || paras.Length == 0)
            return;
        // One successful purchase counts one more bought dare and adds one available dare, both
        // locally. For example, buyFreeNum 1 and canDareNum 0 become 2 and 1, and
        // UpdateBossDetailInfo then swaps the buy button for re-fight.
        ClubDataCenter.currentClubBossMsg.buyFreeNum++;
        PvpDataCenter.clubBossBattleResult.canDareNum++;
        UpdateBossDetailInfo();
     
    }

    public void SetWorldBossData(GC_CLUBBOSS_DARE_Msg result)
    {
        InitUI();
        clubBossresultMsg = result;
        // The message is stored before the null check, so a null result also clears the old one
        // and leaves the whole panel hidden.
        if (result == null)
        {
            Debug.LogError("There is no worldBoss battle resutl");
            return;
        }
        ShowTitle();
        // The boss template is looked up from static data by the result's bossId; ShowAwardGrid
        // needs its hp and hpRatio for the percentages.
        CurrentBossInfo = StaticDataCenter.GetClubBossById(clubBossresultMsg.bossId);
    }

    public void SetWarhighestData(GC_War_End_Msg result)
    {
        InitUI();

    }
    public void ShowTitle()
    {
        titleAnimation.gameObject.SetActive(true);
        // A club PvP battle skips the stars and reward grid; ShowReplayBtn goes straight on to the
        // OK and re-fight or buy buttons.
        if (Main.IsInClubPvpBattle())
        {
            titleAnimation.Play(ShowReplayBtn);
        }
        else
        {
            titleAnimation.Play(ShowStar);
        }
    }
    public void ShowStar()
    {
        starAnimation.gameObject.SetActive(true);
        // Plays three stars, then hands control to ShowAwardGrid.
        starAnimation.Play(3, ShowAwardGrid);
    }
    public void ShowAwardGrid()
    {
        // The scaled HP is the base for both percentages below. For example, hp 50000 and hpRatio
        // 3 give (int)(5) * 3 = 15.
        long hp = (int)(CurrentBossInfo.hp / 10000) * CurrentBossInfo.hpRatio;
        awardGridAnimation.gameObject.SetActive(true);
        rewardDataLst.Clear();
        foreach (RewardData data in clubBossresultMsg.rewardList)
        {
            // Each reward is copied field by field into a new RewardData, so the grid receives its
            // own objects rather than the message's entries.
            RewardData copyData = new RewardData();
            copyData.rewardId = data.rewardId;
            copyData.rewardKind = data.rewardKind;
            copyData.rewardCount = data.rewardCount;

            rewardDataLst.Add(copyData);
        }

        awardGrid.ShowAwards(rewardDataLst);
        lblHarm.gameObject.SetActive(true);

        // Damage as a percentage of the scaled HP, formatted with no fixed precision. For example,
        // hurt 3 against hp 15 gives 20.
        string percent = string.Format("{0}", ((float)(clubBossresultMsg.hurt * 1f / hp * 100f)));

        // The localized caption comes first, followed by the percentage and the raw damage in
        // brackets, in NGUI colour tags.
        lblHarm.text = string.Format("[ffd535]{0}[-][ff1f00]{1}%（{2}）[-]", StormLocalization.Get("WorldBossResult_HarmValue"), percent, clubBossresultMsg.hurt);
        lblLeftBlood.gameObject.SetActive(true);
        // Remaining HP uses the same scaled base. For example, bossLastHP 6 with hp 15 gives 6 *
        // 100 / 15.
        lblLeftBlood.text = string.Format("{0}%", clubBossresultMsg.bossLastHP * 100 / hp);

        awardGridAnimation.Play(ShowReplayBtn);
    }
    public void ShowReplayBtn()
    {
        replayBtnAnimation.Play(true);
        // The replay button and the OK button with its follow-up buttons are shown together at the
        // end of either animation path.
        ShowOKBtn();
    }
    public void ShowOKBtn()
    {
        okBtnAnimation.Play(true);
        // if there is any chance to attack
        if (clubBossresultMsg.canDareNum > 0)
        {
            lblLeftFightTimes.text = clubBossresultMsg.canDareNum.ToString();
            ShowReFightBtn();
			return;
        }

        // Total purchases come from constant template 1. The price index clubBossBuyCount -
        // lefttimes + 1 equals buyFreeNum + 1, the number of the next purchase: buy count 5 with 2
        // already bought gives lefttimes 3 and index 3.
        int clubBossBuyCount = constantTemplateVODataCenter.GetTemplateVO(1, true).clubBossBuyCount;
        int lefttimes = clubBossBuyCount - ClubDataCenter.currentClubBossMsg.buyFreeNum;
        if (lefttimes > 0)
        {
            lblBuyFightTimesCostDiamond.text = StaticDataCenter.GetBuyClubbossCost(clubBossBuyCount - lefttimes + 1).ToString();
            lblLeftBuyTimes.text = string.Format("{0}/{1}", lefttimes, clubBossBuyCount);
            ShowBuyFightTimesCostDiamondNormalBtn();
        }
        else
        {
            // The grey button shows the purchase counter, such as 0/5, once no purchases remain.
            lblLeftBuyTimesGray.text = string.Format("{0}/{1}", lefttimes, clubBossBuyCount);
            ShowBuyFightTimesCostDiamondGrayBtn();
        }

    }

    void UpdateBossDetailInfo(params object[] obj)
    {
        // Nothing is redrawn when the boss has no HP left, so after a kill a purchase callback
        // changes the counters but not the buttons.
        if (clubBossresultMsg.bossLastHP > 0)
        {
            if (clubBossresultMsg.canDareNum > 0)
            {
                lblLeftFightTimes.text = clubBossresultMsg.canDareNum.ToString();
                // Both buy buttons are hidden because a dare is now available, and the re-fight
                // button replaces them.
                buyFightTimesGrayBtnAnimation.gameObject.SetActive(false);
                buyFightTimesNormalBtnAnimation.gameObject.SetActive(false);
                reFightBtnAnimation.Play(true);
                return;
            }

            int clubBossBuyCount = constantTemplateVODataCenter.GetTemplateVO(1, true).clubBossBuyCount;
            int lefttimes = clubBossBuyCount - ClubDataCenter.currentClubBossMsg.buyFreeNum;
            if (lefttimes > 0)
            {
                lblBuyFightTimesCostDiamond.text = StaticDataCenter.GetBuyClubbossCost(clubBossBuyCount - lefttimes + 1).ToString();
                lblLeftBuyTimes.text = string.Format("{0}/{1}", lefttimes, clubBossBuyCount);
                ShowBuyFightTimesCostDiamondNormalBtn();
            }
            else
            {
                lblLeftBuyTimesGray.text = string.Format("{0}/{1}", lefttimes, clubBossBuyCount);
                ShowBuyFightTimesCostDiamondGrayBtn();
            }
        }
    }

    public void ShowReFightBtn()
    {
        reFightBtnAnimation.Play(true);
    }
    public void ShowBuyFightTimesCostDiamondNormalBtn()
    {
        buyFightTimesNormalBtnAnimation.Play(true);
    }
    public void ShowBuyFightTimesCostDiamondGrayBtn()
    {
        buyFightTimesGrayBtnAnimation.Play(true);
    }
    public void OnBtnReplayClicked()
    {
        // Restarts the last PVP level and closes this panel by its manager name.
        LevelManagerPVP.instance.Replay();
        UIPanelManagerBattle.GetInstance().ClosePanel("ClubBossResultPanel", false);
    }

    public void OnBtnOKClicked()
    {
        // In a club PvP battle the stored war-end message is cleared before returning to the club
        // battle scene. Otherwise the boss result is cleared and ClubBossPanel is named as the
        // panel to show after the club scene loads.
        if (Main.IsInClubPvpBattle())
        {
            ClubBattleDataCenter.warEndMsg = null;
            Main.StartClubBattleScene();
        }
        else
        {
            PvpDataCenter.clubBossBattleResult = null;
            Main.SetChangeScenePanel("ClubBossPanel");
            Main.StartClubScene();
        }
    }

    public void OnBtnReFightClicked()
    {
        if (clubBossresultMsg != null)
            if (clubBossresultMsg.canDareNum > 0)
            {
                // The local dare count drops before the dare request is sent, so repeated clicks
                // stop at zero and show the not-enough notice instead.
                clubBossresultMsg.canDareNum--;
                PvpDataCenter.pvpType = EmPVPType.ClubBoss;

                ClubCGMessage.CG_CLUBBOSS_DARE(RoleDataCenter.roleInfoData.roleInfoBean.clubId, ClubDataCenter.currentClubBossMsg.bossId, true);
            }
            else
            {
                MUtils.ShowNotice(StormLocalization.Get("WorldBoss_Remain_FightTimes_NotEnough"));
            }
    }

    public void OnBtnBuyFightTimesClicked()
    {
        int clubBossBuyCount = constantTemplateVODataCenter.GetTemplateVO(1, true).clubBossBuyCount;
        int lefttimes = clubBossBuyCount - ClubDataCenter.currentClubBossMsg.buyFreeNum;
        // The price index buyFreeNum + 1 gives the same price that ShowOKBtn displayed for the
        // next purchase.
        int cost = StaticDataCenter.GetBuyClubbossCost(ClubDataCenter.currentClubBossMsg.buyFreeNum + 1);

        if (clubBossresultMsg != null)
            if (clubBossresultMsg.canDareNum <= 0)
            {
                // still can buy
                if (lefttimes > 0)
                {
                    if (RoleDataCenter.roleInfoData.roleResBean.diamond < cost)
                    {
                        // Too few diamonds opens MaterialOriginPanel on the Diamond item instead
                        // of sending a request.
                        UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
                    }
                    else
                    {
                        // The server's answer returns through the BUY_DARE_NUM callback registered
                        // in OnOpenPanel, which then adjusts the counters and buttons.
                        ClubCGMessage.CG_BUY_DARE_NUM(RoleDataCenter.roleInfoData.roleInfoBean.clubId, true);
                    }
                }
                else
                {
                    MUtils.ShowNotice(StormLocalization.Get("WorldBoss_Remain_BuyFightTimes_NotEnough"));
                }
            }
    }
}

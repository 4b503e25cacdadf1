/*
 * Plays the result sequence for a club boss fight in which the boss was killed, reading the battle
 * message from PvpDataCenter.clubBossBattleResult. SetWorldBossData hides every part, then each
 * animation's completion callback starts the next step: title, three stars, the reward grid with
 * the damage share, then the replay and OK buttons. Inside a club PvP battle, the title leads
 * straight to the buttons, skipping the stars and rewards. The OK button clears the stored message
 * and changes scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClubBossResultKillPanel : MonoBehaviour
{
    public FbJieSuanWinTitleAnimation titleAnimation;
    public FbJieSuanStarAnimation starAnimation;
    public FbJieSuanWinAwardGridAnimation awardGridAnimation;
    public FbJieSuanWinBtnAnimation okBtnAnimation;
    public FbJieSuanWinBtnAnimation replayBtnAnimation;

    private clubBossTemplate CurrentBossInfo;
    public AwardGridCtrl awardGrid;
    public UILabel lblHarm;
    private GC_CLUBBOSS_DARE_Msg clubBossresultMsg;
    public bool test = false;
    private List<LotteryRewardInfo> rewardDataLst = new List<LotteryRewardInfo>();

    void Update()
    {
        // Ticking test in the inspector replays the sequence once with the stored result and then
        // resets the flag.
        if (test)
        {
            SetWorldBossData(PvpDataCenter.clubBossBattleResult);
            test = false;
        }
    }

    void InitUI()
    {
        lblHarm.gameObject.SetActive(false);
        starAnimation.gameObject.SetActive(false);
        titleAnimation.gameObject.SetActive(false);
        awardGridAnimation.gameObject.SetActive(false);
        okBtnAnimation.gameObject.SetActive(false);
        replayBtnAnimation.gameObject.SetActive(false);
    }

    public void OnOpenPanel()
    {
        gameObject.SetActive(true);
        SetWorldBossData(PvpDataCenter.clubBossBattleResult);
    }

    public void OnClosePanel()
    {
        gameObject.SetActive(false);
    }

    public void SetWorldBossData(GC_CLUBBOSS_DARE_Msg result)
    {
        // All parts are hidden before the null check, so a reopened panel restarts from a blank
        // state, and a missing result leaves every part hidden.
        InitUI();
        clubBossresultMsg = result;
        if (result == null)
        {
            Debug.LogError("There is no worldBoss battle resutl");
            return;
        }
        CurrentBossInfo = StaticDataCenter.GetClubBossById(clubBossresultMsg.bossId);
        ShowTitle();
    }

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

    public void ShowStar()
    {
        starAnimation.gameObject.SetActive(true);
        starAnimation.Play(3, ShowAwardGrid);
    }

    public void ShowAwardGrid()
    {
        awardGridAnimation.gameObject.SetActive(true);
        // hpRatio is scaled by 10000, so hp 2,000,000 with hpRatio 5000 gives 1,000,000.
        long hp = CurrentBossInfo.hp * CurrentBossInfo.hpRatio / 10000L;

        // The list is cleared first so that replaying the sequence doesn't stack rewards from an
        // earlier run.
        rewardDataLst.Clear();
        foreach(RewardData reward in clubBossresultMsg.rewardList)
        {
            LotteryRewardInfo lotteryReward = new LotteryRewardInfo();
            lotteryReward.itemId = reward.rewardId;
            lotteryReward.itemType = reward.rewardKind;
            lotteryReward.itemCount = reward.rewardCount;
            // Each reward is copied into a LotteryRewardInfo with isMessage 0, because the award
            // grid is given that type here.
            lotteryReward.isMessage = 0;
            rewardDataLst.Add(lotteryReward);
        }

        awardGrid.ShowAwards(rewardDataLst);

        lblHarm.gameObject.SetActive(true);
        // The label uses NGUI colour tags around each part. A hurt of 250,000 against an hp of
        // 1,000,000 shows 25% followed by 250,000 in brackets.
        lblHarm.text = string.Format("[ffd535]{0}[-][ff1f00]{1}%（{2}）[-]", StormLocalization.Get("WorldBossResult_HarmValue"), (clubBossresultMsg.hurt * 1f / hp) * 100, clubBossresultMsg.hurt);
        awardGridAnimation.Play(ShowReplayBtn);
    }

    public void ShowReplayBtn()
    {
        replayBtnAnimation.Play(true, null);
        // The OK button's animation starts right after the replay button's, with no callback
        // linking the two.
        ShowOKBtn();
    }

    public void ShowOKBtn()
    {
        okBtnAnimation.Play(true, null);
    }

    public void OnBtnReplayClicked()
    {
        // The replay is started before this result panel is closed through the battle panel
        // manager.
        LevelManagerPVP.instance.Replay();
        UIPanelManagerBattle.GetInstance().ClosePanel("ClubBossResultPanel", false);
    }

    public void OnBtnOKClicked()
    {
        // Each branch clears the message its own flow relies on before changing scene: warEndMsg
        // for a club PvP battle, otherwise the boss result.
        if (Main.IsInClubPvpBattle())
        {
            ClubBattleDataCenter.warEndMsg = null;
            Main.StartClubBattleScene();
        }
        else
        {
            PvpDataCenter.clubBossBattleResult = null;
            // ClubBossPanel is set as the change-scene panel before the club scene starts.
            Main.SetChangeScenePanel("ClubBossPanel");
            Main.StartClubScene();
        }
    }
}

/*
 * Chooses which result view to show after a club boss fight. If the stored result reports HP left
 * on the boss, the reward view opens; otherwise the kill view opens, and the other view is closed
 * each time.
 */
using UnityEngine;

public class ClubBossResultPanel : UIPanelCtrlBase
{
    public ClubBossResultRewardPanel rewardPanel;
    public ClubBossResultKillPanel killPanel;
    public bool test = false;
    void Update()
    {
        if (test)
        {
            SetWorldBossData();
            test = false;
        }
    }

    protected override void _OnOpen(params object[] obj)
    {
        SetWorldBossData();
    }

    protected override void _OnClose()
    {
        // Each view is null-checked on close, so closing still works when one of them is not
        // assigned.
        if (killPanel != null)
        {
            killPanel.OnClosePanel();
        }

        if (rewardPanel != null)
        {
            rewardPanel.OnClosePanel();
        }
    }

    public void SetWorldBossData()
    {
        if (PvpDataCenter.clubBossBattleResult == null)
        {
            Debug.LogError("There is no worldBoss battle resutl");
            return;
        }
        if (PvpDataCenter.clubBossBattleResult.bossLastHP > 0)
        {
            rewardPanel.OnOpenPanel();
            killPanel.OnClosePanel();
        }
        else
        {
            killPanel.OnOpenPanel();
            rewardPanel.OnClosePanel();
        }
    }
}

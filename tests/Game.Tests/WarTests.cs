using System.Linq;
using com.game.module.net;
using Servers.Game;
using UnityEngine;
using Xunit;

// The PVE campaign and its battles: from the main city's instance entrance to the
// campaign map, a wave's detail, the battle that the client's own engine runs to its end, and the
// settlement that the game server gives for the client's report. The tests share one game and run
// in name order: wave 101 won, wave 102 won with a heart lost, wave 103 lost (and left for the recruit
// panel, a way to get stronger); then, the role raised to
// level 35 and 40 by the server's own exp, the elite wave that 101 opened (its tries, reset, bought
// tries and chest) and the nightmare wave that the elite wave opened, behind its PvP check.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class WarTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public WarTests(InCity city)
    {
        this.city = city;
    }

    /// <summary>From the city to the wave's detail on the campaign map.</summary>
    private void OpenWave(int index)
    {
        city.Click("SceneUIPanelCity/CityInstanceEntrance");
        // The map takes taps once its opening is over (the arrow shows the newest wave).
        Assert.True(city.Screen.Until("FbLevelMap/effectArrow"), city.Screen.Tree());
        city.Click("FbLevelMap/wave" + index);
        Assert.True(city.Screen.Until("FbWaveDetailUIpanel/objPT/ptChallengeBtn"), city.Screen.Tree());
    }

    /// <summary>Starts the wave, posts the two heroes on the two tower slots (once: the server keeps the level's posting) and fights to the settlement.</summary>
    private void Fight(bool post = false, System.Action posting = null)
    {
        city.Click("objPT/ptChallengeBtn");
        Assert.True(city.Screen.Until("UIPostedPanel/btnFighting", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        posting?.Invoke();
        foreach (string slot in post ? new[] { "0 No Hero", "1 No Hero" } : new string[0])
        {
            Assert.True(city.Screen.Until(slot), city.Screen.Tree());
            Player.Commands.Tap(city.Screen.Find(slot));
            city.Click("heroGrid/0");
        }
        Assert.Equal("0/2", city.Text("UIPostedPanel/heroLimitLabel"));
        city.Click("UIPostedPanel/btnFighting");
        Assert.True(city.Screen.Until("FbJieSuanUIpanel", 120), city.Screen.Tree());
        city.Idle();
    }

    [Fact]
    public void A_AWaveThePostedHeroesWinGivesStarsLootAndTheNextWave()
    {
        int stamina = city.Role.Physical.physical;
        long gold = city.Role.Res.gold;
        int exp = city.Role.Info.curExp, pool = city.Role.Res.expPool;
        OpenWave(1);
        Assert.Equal("6", city.Text("objConsumeTili/lblResumeTili"));
        // The detail lists gold, the role's exp (level 30 times 6 stamina) and the heroes' exp, paid as listed.
        Assert.Equal(new[] { "500", "180", "100" }, new[] { 1, 2, 3 }.Select(i => city.Text("FbWaveDetailUIpanel/awards/award" + i + "/lblNumber")));
        Assert.Equal("10/10", city.Text("objPT/lblCanFightTimes"));

        Fight(true);
        // The heroes attacked and their passive skills fired, as the client's record of the fight tells.
        Assert.Contains(WaveRecord.instance.warReportHero, h => h.reportActor.reportSkillList.Any(k => k.castCount > 0));
        Assert.Equal(new[] { "500", "180", "100" }, new[] { 0, 1, 2 }.Select(i => city.Text("winPanel/awardCtrlArray" + i + "/lblNumber")));
        Assert.Equal((exp + 180, pool + 100), (city.Role.Info.curExp, city.Role.Res.expPool));
        Assert.True(city.Screen.Until("winPanel/awardGrid/awardItem(Clone)"), city.Screen.Tree());
        Assert.Equal(stamina - 6, city.Role.Physical.physical);
        Assert.Equal(gold + 500, city.Role.Res.gold);
        Assert.Equal(1, Bag.CountOf(city.Role, 24001));
        Assert.Equal(3, War.Of(city.Role).Waves[101].star);
        Assert.Equal(102, city.Role.War.maxWave);

        // Back in the city the next wave is open on the map (no task was finished: no task panel).
        city.Click("winPanel/backBtn");
        Assert.True(city.Screen.Until("MainCityUIPanel", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        Assert.Null(city.Screen.Find("TaskPanel"));
        OpenWave(2);
        Assert.Equal("10/10", city.Text("objPT/lblCanFightTimes"));
    }

    [Fact]
    public void B_AWaveWonWithAHeartLostHasFewerStars()
    {
        // The detail of wave 102 is open (A); the runner of its rows reaches the end point once.
        // The runner is new there: the posting panel's monster button shows its card, a tap closes it.
        Fight(posting: () =>
        {
            city.Click("UIPostedPanel/tutorialMonsterBtn");
            Assert.Equal("特性：移动速度是小妖的四倍，直冲终点，冲过终点扣除1点终点生命", city.Text("MonsterTutorial/monsterSpecials"));
            city.Click("MonsterTutorial");
            city.Until(() => city.Screen.Find("MonsterTutorial") == null);
        });
        Assert.True(city.Screen.Until("winPanel/backBtn"), city.Screen.Tree());
        Assert.Equal(2, War.Of(city.Role).Waves[102].star);
        Assert.Equal(103, city.Role.War.maxWave);
        city.Click("winPanel/backBtn");
        Assert.True(city.Screen.Until("MainCityUIPanel", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
    }

    [Fact]
    public void C_AWaveThePostedHeroesLoseGivesNothing()
    {
        long gold = city.Role.Res.gold;
        OpenWave(3);
        Fight();
        Assert.True(city.Screen.Until("losePanel/backBtn"), city.Screen.Tree());
        Assert.Equal(0, War.Of(city.Role).Waves.TryGetValue(103, out WaveInfo wave) ? wave.star : 0);
        Assert.Equal(103, city.Role.War.maxWave);
        Assert.Equal(gold, city.Role.Res.gold);
        // The ways to get stronger, open to the role, each lead to their panel in the city.
        Assert.Equal("将星祈愿", city.Text("enhanceWaysAnimation/suggestions1/lblName"));
        Assert.Null(city.Screen.Find("suggestions1/lblOpenDes"));
        city.Click("enhanceWaysAnimation/suggestions0");
        Assert.True(city.Screen.Until("RecruitUIpanel/btnClose", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        city.Click("RecruitUIpanel/btnClose");
        Assert.True(city.Screen.Until("MainCityUIPanel"), city.Screen.Tree());
        // The map counts the try at the newest wave.
        city.Click("SceneUIPanelCity/CityInstanceEntrance");
        Assert.True(city.Screen.Until("FbLevelMap/effectArrow"), city.Screen.Tree());
        Assert.Equal("已挑战1次", city.Text("FbLevelMap/wave3/labelFirstKill"));
        city.Click("FbLevelUIPanel/btnClose");
    }

    [Fact]
    public void D_AThreeStarWaveIsSweptForItsStaminaAndLoot()
    {
        int stamina = city.Role.Physical.physical;
        long gold = city.Role.Res.gold;
        OpenWave(1);
        Assert.Equal("9/10", city.Text("objPT/lblCanFightTimes"));
        city.Click("objPT/btnSaoDangTimes");
        Assert.True(city.Screen.Until("superGridResultPanel/0/objRewardInfo"), city.Screen.Tree());
        Assert.Equal(new[] { "500", "180", "100" }, new[] { 0, 1, 2 }.Select(i => city.Text("superGridResultPanel/0/objRewardInfo/award" + i + "/lblNumber")));
        Assert.Equal(stamina - 6, city.Role.Physical.physical);
        Assert.Equal(gold + 500, city.Role.Res.gold);
        Assert.Equal(2, War.Of(city.Role).Waves[101].num);
        Assert.True(city.Screen.Until("superGridResultPanel/1/objEndLbl"), city.Screen.Tree());
        city.Click("FbSaoDangResultpanel/btnOK");
        Assert.Equal("8/10", city.Text("objPT/lblCanFightTimes"));
        city.Click("FbWaveDetailUIpanel/btnClose");
        city.Click("FbLevelUIPanel/btnClose");
    }

    [Fact]
    public void E_AWaveWithoutThreeStarsIsNotSwept()
    {
        int stamina = city.Role.Physical.physical;
        OpenWave(2);
        city.Click("objPT/btnSaoDangTimes");
        Assert.Equal(StormLocalization.Get("Fb_Wave_3Star_Can_SaoDang"), city.Text("UILogPanel/logText"));
        city.Click("UILogPanel/OKBtn");
        Assert.Equal(stamina, city.Role.Physical.physical);
        Assert.Equal(1, War.Of(city.Role).Waves[102].num);
        city.Click("FbWaveDetailUIpanel/btnClose");
        city.Click("FbLevelUIPanel/btnClose");
    }

    [Fact]
    public void F_AStarChestIsClaimedOnceItsStarsAreReached()
    {
        // Waves 101 and 102 hold five stars: the first two chests (one and three stars) are earned, the third (six) not.
        long gold = city.Role.Res.gold;
        city.Click("SceneUIPanelCity/CityInstanceEntrance");
        Assert.True(city.Screen.Until("FbLevelMap/effectArrow"), city.Screen.Tree());
        Assert.Equal("5", city.Text("award/lableStarNumber"));
        city.Click("award/awardBox3");
        Assert.True(city.Screen.Until("FbStarAwardUIpanel/btnCanNotGetAward"), city.Screen.Tree());
        Assert.Null(city.Screen.Find("FbStarAwardUIpanel/btnGetAward"));
        city.Click("FbStarAwardUIpanel/btnCanNotGetAward");
        city.Click("award/awardBox1");
        city.Click("FbStarAwardUIpanel/btnGetAward");
        Assert.True(city.Screen.Until("awardBox1/objAlreadyOpen"), city.Screen.Tree());
        Assert.Equal(gold + 1000, city.Role.Res.gold);
        Assert.Contains(11L, War.Of(city.Role).Chests);
        city.Click("FbLevelUIPanel/btnClose");
    }

    [Fact]
    public void G_TheServerRefusesAStartWithTooLittleStamina()
    {
        // The client still shows the stamina it was last sent, so the request goes out.
        city.Role.Physical.physical = 3;
        OpenWave(1);
        city.Click("objPT/ptChallengeBtn");
        city.Idle();
        Assert.Equal("体力不足", city.Text("UILogPanel/logText"));
        Assert.Null(city.Screen.Find("UIPostedPanel"));
        Assert.Equal(3, city.Role.Physical.physical);
        city.Click("UILogPanel/OKBtn");
    }

    /// <summary>Raises the role by the server's own exp to the level, with its stamina full again, as the client sees it.</summary>
    private void RaiseTo(int level, int function)
    {
        for (int i = 0; i < 20 && city.Role.Info.lv < level; i++)
            city.Role.AddExp(200000);
        city.Role.Physical.physical = 200;
        city.Role.Push(NetMessageType.GC_Update_Physical, new GC_Update_Physical_Msg { physicalInfo = city.Role.Physical });
        SystemCGMessage.CG_Sys_GetTime();
        city.Until(() => RoleDataCenter.IsFunctionOpened(function) && RoleDataCenter.strengthEnergyInfo.physical == 200);
        city.Click("LevelUpNotepanel/okButton");
        city.Idle();
    }

    /// <summary>From the city to a tab of the campaign map (btnGoToSpecial, btnGoToNightmare).</summary>
    private void OpenTab(string tab)
    {
        city.Click("SceneUIPanelCity/CityInstanceEntrance");
        Assert.True(city.Screen.Until("FbLevelMap/effectArrow"), city.Screen.Tree());
        city.Click("FbLevelMap/" + tab);
        city.Until(() => UIFbLevelPanel.instance.curSelectedTab != UIFbLevelPanel.TAB_NORMAL_BATTLE && city.Screen.Find("FbLevelMap/effectArrow") != null);
    }

    private void BackToCity(string panel)
    {
        city.Click(panel + "/backBtn");
        Assert.True(city.Screen.Until("MainCityUIPanel", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        city.Idle();
    }

    [Fact]
    public void H_TheEliteWaveOpensAtLevel35AndIsFoughtForTheDaysTries()
    {
        // Wave 101 (A) opened the elite wave 111; its tab stays shut below level 35.
        Assert.Equal(111, city.Role.War.maxWaveEssence);
        city.Click("FbWaveDetailUIpanel/btnClose");
        city.Click("FbLevelMap/btnGoToSpecial");
        Assert.Equal("35级开启精英副本", city.Text("UILogPanel/logText"));
        city.Click("UILogPanel/OKBtn");
        city.Click("FbLevelUIPanel/btnClose");

        RaiseTo(35, War.EliteFunction);
        OpenTab("btnGoToSpecial");
        Assert.Equal("2/2", city.Text("jyTotalFightTimes/lblJYTotalFightTimes"));
        city.Click("FbLevelMap/wave1");
        Assert.True(city.Screen.Until("FbWaveDetailUIpanel/objJY/jyChallengeBtn"), city.Screen.Tree());
        Assert.Equal("1/1", city.Text("objJY/jyAlreadyFightTimes/lblJYAlreadyFightTimes"));
        city.Click("objJY/jyChallengeBtn");
        Assert.True(city.Screen.Until("UIPostedPanel/btnFighting", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        city.Click("UIPostedPanel/btnFighting");
        Assert.True(city.Screen.Until("FbJieSuanUIpanel/winPanel/backBtn", 120), city.Screen.Tree());
        Assert.Equal(3, War.Of(city.Role).Waves[111].star);
        Assert.Equal(1, city.Role.War.eliteWaveUseTimes);
        // The elite wave opened the nightmare wave.
        Assert.Equal(121, city.Role.War.maxHardWave);
        BackToCity("winPanel");
    }

    [Fact]
    public void I_AResetGivesTheEliteWaveItsTriesBackOnceADay()
    {
        long diamond = city.Role.Res.diamond;
        OpenTab("btnGoToSpecial");
        Assert.Equal("1/2", city.Text("jyTotalFightTimes/lblJYTotalFightTimes"));
        city.Click("FbLevelMap/wave1");
        Assert.Equal("0/1", city.Text("objJY/jyAlreadyFightTimes/lblJYAlreadyFightTimes"));
        city.Click("objJY/btnJYReset");
        Assert.Equal("今日剩余重置次数：[5eff19]1/1[-]", city.Text("FbResetUIPanel/labelRemainResetTimes"));
        Assert.Equal("40", city.Text("FbResetUIPanel/canBuyGroup/lableCost"));
        city.Click("FbResetUIPanel/normalOkBtn");
        city.Until(() => city.Screen.Find("FbWaveDetailUIpanel/objJY/jyAlreadyFightTimes/lblJYAlreadyFightTimes")?.GetComponent<UILabel>().text == "1/1");
        Assert.Equal(diamond - 40, city.Role.Res.diamond);
        Assert.Equal(1, War.Of(city.Role).Waves[111].resetTimes);

        // The three-star wave swept once: the day's last elite try.
        city.Click("objJY/btnJYSaoDang");
        Assert.True(city.Screen.Until("FbSaoDangResultpanel/btnOK"), city.Screen.Tree());
        city.Click("FbSaoDangResultpanel/btnOK");
        Assert.Equal(2, city.Role.War.eliteWaveUseTimes);

        // No try left (the mistake): the client tells so, and the server refuses a start past it.
        city.Until(() => city.Screen.Find("objJY/jyChallengeBtn") != null && city.Screen.Find("objJY/btnJYReset") == null);
        city.Click("objJY/jyChallengeBtn");
        city.Until(() => city.Screen.Tree().Contains("今日精英副本挑战次数不足"));
        WarCGMessage.CG_War_Start(0, 111, 1);
        city.Until(() => city.Screen.Tree().Contains("今日挑战次数已用完"));
        city.Click("UILogPanel/OKBtn");
        Assert.Null(city.Screen.Find("UIPostedPanel"));
        city.Click("FbWaveDetailUIpanel/btnClose");
    }

    [Fact]
    public void J_EliteTriesAreBoughtForDiamondsUpToTheVipRows()
    {
        // Too few diamonds (the mistake): the panel tells so and sends nothing.
        int diamond = city.Role.Res.diamond;
        city.Role.Res.diamond = 10;
        city.Role.PushRes();
        SystemCGMessage.CG_Sys_GetTime();
        city.Until(() => RoleDataCenter.roleInfoData.roleResBean.diamond == 10);
        city.Click("jyTotalFightTimes/btnJYBuyFightTimes");
        Assert.Equal("购买挑战次数", city.Text("FbResetUIPanel/labelTitle"));
        Assert.Equal("30", city.Text("FbResetUIPanel/canBuyGroup/lableCost"));
        city.Click("FbResetUIPanel/normalOkBtn");
        city.Until(() => city.Screen.Tree().Contains("元宝不足"));
        Assert.Equal(0, city.Role.War.eleteWaveBuyTimes);
        // Past the client, the server refuses it too.
        WarCGMessage.CG_Buy_EliteWaveTimes();
        city.Until(() => city.Screen.Tree().Contains("元宝不足"));
        city.Click("UILogPanel/OKBtn");

        city.Role.Res.diamond = diamond;
        city.Role.PushRes();
        SystemCGMessage.CG_Sys_GetTime();
        city.Until(() => RoleDataCenter.roleInfoData.roleResBean.diamond == diamond);
        city.Click("jyTotalFightTimes/btnJYBuyFightTimes");
        city.Click("FbResetUIPanel/normalOkBtn");
        city.Until(() => city.Text("jyTotalFightTimes/lblJYTotalFightTimes") == "1/2");
        Assert.Equal(1, city.Role.War.eleteWaveBuyTimes);
        Assert.Equal(diamond - 30, city.Role.Res.diamond);

        // VIP 0 buys once and resets once a day: both panels show none left and offer a recharge.
        city.Click("jyTotalFightTimes/btnJYBuyFightTimes");
        Assert.Equal("今日购买次数已用完", city.Text("FbResetUIPanel/cannotBuyGroup/cannotBuyTip"));
        Assert.Null(city.Screen.Find("FbResetUIPanel/normalOkBtn"));
        Assert.NotNull(city.Screen.Find("FbResetUIPanel/rechargeBtn"));
        city.Click("FbResetUIPanel/btnCancel");
        city.Click("FbLevelMap/wave1");
        city.Click("objJY/btnJYReset");
        Assert.Equal("今日剩余重置次数：[ff1f00]0/1[-]", city.Text("FbResetUIPanel/labelRemainResetTimes"));
        Assert.Equal("今日重置次数已用完", city.Text("FbResetUIPanel/cannotBuyGroup/cannotBuyTip"));
        city.Click("FbResetUIPanel/btnCancel");
        WarCGMessage.CG_Reset_WaveInfo(111);
        city.Until(() => city.Screen.Tree().Contains("今日挑战次数已用完"));
        city.Click("UILogPanel/OKBtn");
        Assert.Equal(1, War.Of(city.Role).Waves[111].resetTimes);
        city.Click("FbWaveDetailUIpanel/btnClose");
    }

    [Fact]
    public void K_TheEliteChaptersChestIsClaimedByItsStars()
    {
        long gold = city.Role.Res.gold;
        Assert.Equal("3", city.Text("award/lableStarNumber"));
        city.Click("award/awardBox1");
        city.Click("FbStarAwardUIpanel/btnGetAward");
        Assert.True(city.Screen.Until("CommonRewardPanel"), city.Screen.Tree());
        city.Until(() => city.Screen.Find("award/awardBox1/objAlreadyOpen") != null);
        Assert.Equal(gold + 2000, city.Role.Res.gold);
        Assert.Contains(War.Elite * 1000000L + 11, War.Of(city.Role).Chests);
        // Taken once: again, past the client, refused.
        WarCGMessage.CG_EliteWar_getReward(1, 1);
        city.Until(() => city.Screen.Tree().Contains("该宝箱无法领取"));
        city.Click("UILogPanel/OKBtn");
        Assert.Equal(gold + 2000, city.Role.Res.gold);
        city.Click("FbLevelUIPanel/btnClose");
    }

    [Fact]
    public void L_TheNightmareWaveIsFoughtOnceItsPvpCheckIsWon()
    {
        RaiseTo(40, War.NightmareFunction);
        OpenTab("btnGoToNightmare");
        city.Click("FbLevelMap/wave1");
        Assert.Equal(StormLocalization.Get("PvPCheck_Desc_121"), city.Text("FbChallengeUIpanel/lblWaveDes"));
        // No lineup yet (the mistake): the server refuses the check.
        city.Click("FbChallengeUIpanel/btnEnter");
        city.Until(() => city.Screen.Tree().Contains("请先布置防守阵容"));
        city.Click("UILogPanel/OKBtn");

        // The lineup of the role's heroes, trained past the row's opponent.
        foreach (HeroAttributeBean hero in Heroes.Of(city.Role).List)
        {
            hero.attack = 20000;
            hero.hp = 200000;
            Heroes.Push(city.Role, hero);
        }
        city.Click("FbChallengeUIpanel/btnBuZheng");
        city.Click("ArenaLineUpPanel/btnAuto");
        city.Click("ArenaLineUpPanel/btnSave");
        city.Click("ArenaLineUpPanel/btnClose");
        city.Until(() => Arena.LineupOf(city.Role).Count > 0);
        city.Click("FbChallengeUIpanel/btnEnter");
        city.Until(() => city.Screen.Find("PVPPanel") != null);
        Assert.True(city.Screen.Until("PVPResultPanel/backBtn", 60), city.Screen.Tree());
        Assert.Equal(StormLocalization.Get("openPvPCheckWin"), city.Text("PVPResultPanel/lblPassedPVPCheck"));
        Assert.Equal(1, War.Of(city.Role).Waves[121].isPvp);

        // Back on the nightmare map the wave opens its detail and is fought.
        city.Click("PVPResultPanel/backBtn");
        Assert.True(city.Screen.Until("FbLevelMap/effectArrow", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        city.Click("FbLevelMap/wave1");
        city.Click("FbWaveDetailUIpanel/objJY/jyChallengeBtn");
        Assert.True(city.Screen.Until("UIPostedPanel/btnFighting", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        foreach (string slot in new[] { "0 No Hero", "1 No Hero" })
        {
            Assert.True(city.Screen.Until(slot), city.Screen.Tree());
            Player.Commands.Tap(city.Screen.Find(slot));
            city.Click("heroGrid/0");
        }
        city.Click("UIPostedPanel/btnFighting");
        Assert.True(city.Screen.Until("FbJieSuanUIpanel/winPanel/backBtn", 120), city.Screen.Tree());
        Assert.Equal(1, city.Role.War.hardWaveUseTimes);
        Assert.Equal(3, War.Of(city.Role).Waves[121].star);
        BackToCity("winPanel");
    }

    [Fact]
    public void M_ANormalWavesTriesAreResetForTheRowsDiamonds()
    {
        // Wave 101's day's tries swept to the last, its challenge gives way to the reset.
        int diamond = city.Role.Res.diamond;
        OpenWave(1);
        while (War.Of(city.Role).Waves[101].num < 10)
        {
            city.Click("objPT/btnSaoDangTimes");
            city.Click("FbSaoDangResultpanel/btnOK");
        }
        city.Until(() => city.Text("objPT/lblCanFightTimes") == "0/10");
        Assert.Null(city.Screen.Find("objPT/ptChallengeBtn"));
        city.Click("objPT/btnPTReset");
        Assert.Equal("今日剩余重置次数：[5eff19]1/1[-]", city.Text("FbResetUIPanel/labelRemainResetTimes"));
        Assert.Equal("50", city.Text("FbResetUIPanel/canBuyGroup/lableCost"));
        city.Click("FbResetUIPanel/normalOkBtn");
        city.Until(() => city.Text("objPT/lblCanFightTimes") == "10/10");
        Assert.Equal(diamond - 50, city.Role.Res.diamond);
        Assert.Equal(1, War.Of(city.Role).Waves[101].resetTimes);

        // The next server day the heartbeat's answer brings the day's tries: the wave's on screen, the elite and nightmare ones (H, I, L) in the role's war.
        city.Click("objPT/btnSaoDangTimes");
        city.Click("FbSaoDangResultpanel/btnOK");
        Assert.Equal("9/10", city.Text("objPT/lblCanFightTimes"));
        city.Role.Server.ClockShift = city.Role.Server.NextDay - System.DateTime.Now;
        SystemCGMessage.CG_Sys_GetTime(false);
        city.Until(() => city.Text("objPT/lblCanFightTimes") == "10/10");
        Assert.Equal(0, RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes + RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes);
        city.Role.Server.ClockShift = System.TimeSpan.Zero;
        city.Click("FbWaveDetailUIpanel/btnClose");
        city.Click("FbLevelUIPanel/btnClose");
    }
}

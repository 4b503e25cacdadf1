using System;
using System.Linq;
using Servers.Game;
using UnityEngine;
using Xunit;

// The strongest-hero challenge: from the CityInfiniteTower building's entrance into its own
// scene (the week's bosses on the carousel), a boss's waves and heroes, a wave fought on the campaign's
// battle engine for the score that the game server keeps, and its ranking. The server's clock is set
// to a Monday: the first boss is open, the second opens on Tuesday, when a swipe on the carousel
// brings it to the front.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class WarHighestTests : IClassFixture<InCity>, IDisposable
{
    private readonly InCity city;

    public WarHighestTests(InCity city)
    {
        this.city = city;
        DateTime today = DateTime.Today;
        city.Role.Server.ClockShift = today.AddDays(((int)DayOfWeek.Monday - (int)today.DayOfWeek + 7) % 7).AddHours(12) - DateTime.Now;
    }

    public void Dispose() => city.Role.Server.ClockShift = TimeSpan.Zero;

    [Fact]
    public void A_AWaveFoughtScoresItsKillsAndTheRoleIsRanked()
    {
        // The scene shows the week's seven bosses; the first, open today, is selected.
        Enter();
        city.Until(() => city.Text("WarHighestPveUIpanel/levelNameLabel") == "妖王殿");
        Assert.Equal("每周一开放", city.Text("WarHighestPveUIpanel/levelOpenTipsLabel"));
        Assert.Equal("0", city.Text("WarHighestPveUIpanel/totalScore"));
        city.Until(() => city.Screen.Find("Boss2/model_blank(Clone)") != null);

        // The boss's waves and its eight heroes.
        Player.Commands.Tap(city.Screen.Find("Boss1"));
        city.Until(() => city.Text("WarHighestChoosePanel/waveScroll/wavelist/0/waveName") == "第一波");
        Assert.Equal("第二波", city.Text("WarHighestChoosePanel/waveScroll/wavelist/1/waveName"));
        Assert.Equal("击杀模式：击杀越多，积分越高", city.Text("WarHighestChoosePanel/levelGameModeTips"));
        Assert.NotNull(city.Screen.Find("WarHighestChoosePanel/heroScroll/herogrid/7"));

        // The second wave opens once the first is cleared: tapped now, it only tells so.
        city.Click("WarHighestChoosePanel/waveScroll/wavelist/1");
        city.Until(() => city.Screen.Tree().Contains("请先通关上一波"));
        Assert.Equal(0, Warhighest.Started(city.Role));

        // The first wave, fought by two of the boss's heroes: three kills score 100 + 3 * 10.
        city.Click("WarHighestChoosePanel/waveScroll/wavelist/0");
        Assert.True(city.Screen.Until("UIPostedPanel/btnFighting", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        Assert.Equal("第一波", city.Text("UIPostedPanel/waveNumLabel"));
        foreach (string slot in new[] { "0 No Hero", "1 No Hero" })
        {
            Assert.True(city.Screen.Until(slot), city.Screen.Tree());
            Player.Commands.Tap(city.Screen.Find(slot));
            city.Click("heroGrid/0");
        }
        city.Click("UIPostedPanel/btnFighting");
        Assert.True(city.Screen.Until("FbJieSuanUIpanel", 120), city.Screen.Tree());
        city.Until(() => city.Screen.Find("winPanel/lblJifen")?.GetComponent<UILabel>().text == "130");
        Assert.Equal(130, Warhighest.Of(city.Role).Scores[9101]);
        Assert.Equal(new long[] { 101, 102 }, Warhighest.Of(city.Role).Posted[1].Select(h => h.key).OrderBy(k => k));

        // Back in the scene the boss's waves show the score, and the second wave is open.
        city.Click("winPanel/wrHighestBackBtnAnimation");
        Assert.True(city.Screen.Until("WarHighestChoosePanel/waveScroll/wavelist/0/myScore", 60), city.Screen.Tree());
        city.Until(() => city.Text("WarHighestChoosePanel/waveScroll/wavelist/0/myScore") == "130");
        Assert.Equal("130", city.Text("WarHighestChoosePanel/totalScore"));
        Assert.Equal(1, WarhighestDataCenter.GetCurLevelWaveInfo(1)[1].isOpen);

        // The ranking: the role first with its week's total.
        city.Click("WarHighestChoosePanel/btnRank");
        city.Until(() => city.Screen.Find("WarHighestRankingPanel/scrollView/rankGrid/0/JiFenLabel")?.GetComponent<UILabel>().text == "130");
        Assert.Equal(city.Role.Info.name, city.Text("WarHighestRankingPanel/scrollView/rankGrid/0/nameLabel"));
        Assert.Equal("1", city.Text("WarHighestRankingPanel/selftRankLabel"));
        // Its second tab: the WarhighestReward rows by rank.
        city.Click("WarHighestRankingPanel/tabctrl/tabReward");
        city.Until(() => city.Screen.Find("WarHighestRankingPanel/scrollView/rankGrid/1/rankLabel")?.GetComponent<UILabel>().text == "2~10");
        Assert.Equal("10万", city.Text("WarHighestRankingPanel/scrollView/rankGrid/0/awardGrid/awardItem(Clone)/lblNumber"));
        city.Click("WarHighestRankingPanel/btnClose");

        // The second wave's posting shows no result of the fight before.
        city.Click("WarHighestChoosePanel/waveScroll/wavelist/1");
        Assert.True(city.Screen.Until("UIPostedPanel/btnFighting", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        Assert.Null(city.Screen.Find("FbJieSuanUIpanel"));
        city.Click("UIPostedPanel/returnBtun");
        Assert.True(city.Screen.Until("WarHighestChoosePanel/btnClose", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        city.Click("WarHighestChoosePanel/btnClose");
        city.Click("WarHighestPveUIpanel/btnClose");
        Assert.True(city.Screen.Until("MainCityUIPanel", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
    }

    [Fact]
    public void B_ABossBeforeItsDayAndAWaveNotOpenAreRefused()
    {
        // Tuesday's boss on a Monday, and the first boss's third wave that it does not have.
        int started = Warhighest.Started(city.Role);
        WarhighestCGMessage.CG_WarHighest_Start(2, 9201);
        city.Until(() => city.Screen.Tree().Contains("该波次尚未开启"));
        WarhighestCGMessage.CG_WarHighest_Start(1, 9201);
        city.Idle();
        Assert.Equal(started, Warhighest.Started(city.Role));
    }

    [Fact]
    public void C_OnTuesdayASwipeTurnsTheSecondBossToTheFrontAndATapOpensIt()
    {
        city.Role.Server.ClockShift += TimeSpan.FromDays(1);
        Enter();
        city.Until(() => city.Screen.Find("Boss2/model_blank(Clone)") != null);
        Assert.True(Player.Commands.Drag(city.Screen.Find("Boss2"), city.Screen.Find("Boss1")));
        Assert.Equal("妖帅营", city.Text("WarHighestPveUIpanel/levelNameLabel"));
        Assert.Equal("每周二开放", city.Text("WarHighestPveUIpanel/levelOpenTipsLabel"));
        Player.Commands.Tap(city.Screen.Find("Boss2"));
        Assert.Equal("妖帅营", city.Text("WarHighestChoosePanel/levelNameLabel"));
    }

    private void Enter()
    {
        city.Click("SceneUIPanelCity/CityInfiniteTower");
        Assert.True(city.Screen.Until("CompetitiveEntranceUIpanel/scrollView/grid/0"), city.Screen.Tree());
        Transform grid = city.Screen.Find("CompetitiveEntranceUIpanel/scrollView/grid").transform;
        int entry = Enumerable.Range(0, grid.childCount).First(i => grid.GetChild(i).GetComponent<UICompetitivePVEEntranceItem>().competiveEntranceData.functionId == (int)FengBao.Static.EmFunctionID.Warhighest);
        city.Click("CompetitiveEntranceUIpanel/scrollView/grid/" + entry);
        Assert.True(city.Screen.Until("WarHighestPveUIpanel", 60), city.Screen.Tree());
    }
}

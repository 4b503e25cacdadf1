using System.Linq;
using Servers.Game;
using UnityEngine;
using Xunit;

// The PVE campaign and its battles (jobs 40 and 41): from the main city's instance entrance to the
// campaign map, a wave's detail, the battle that the client's own engine runs to its end, and the
// settlement that the game server gives for the client's report. The tests share one game and run
// in name order: wave 101 won, wave 102 won with a heart lost, wave 103 lost.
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
    private void Fight(bool post = false)
    {
        city.Click("objPT/ptChallengeBtn");
        Assert.True(city.Screen.Until("UIPostedPanel/btnFighting", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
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
        OpenWave(1);
        Assert.Equal("6", city.Text("objConsumeTili/lblResumeTili"));
        Assert.Equal("10/10", city.Text("objPT/lblCanFightTimes"));

        Fight(true);
        // The heroes attacked and their passive skills fired, as the client's record of the fight tells.
        Assert.Contains(WaveRecord.instance.warReportHero, h => h.reportActor.reportSkillList.Any(k => k.castCount > 0));
        Assert.Equal("500", city.Text("winPanel/awardCtrlArray1/lblNumber"));
        Assert.True(city.Screen.Until("winPanel/awardGrid/awardItem(Clone)"), city.Screen.Tree());
        Assert.Equal(stamina - 6, city.Role.Physical.physical);
        Assert.Equal(gold + 500, city.Role.Res.gold);
        Assert.Equal(1, Bag.CountOf(city.Role, 24001));
        Assert.Equal(3, War.Of(city.Role).Waves[101].star);
        Assert.Equal(102, city.Role.War.maxWave);

        // Back in the city the next wave is open on the map.
        city.Click("winPanel/backBtn");
        Assert.True(city.Screen.Until("MainCityUIPanel", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        OpenWave(2);
        Assert.Equal("10/10", city.Text("objPT/lblCanFightTimes"));
    }

    [Fact]
    public void B_AWaveWonWithAHeartLostHasFewerStars()
    {
        // The detail of wave 102 is open (A); the runner of its rows reaches the end point once.
        Fight();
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
        city.Click("losePanel/backBtn");
        Assert.True(city.Screen.Until("MainCityUIPanel", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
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
        Assert.Equal("500", city.Text("superGridResultPanel/0/objRewardInfo/award1/lblNumber"));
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
        Assert.Equal("Not enough stamina.", city.Text("UILogPanel/logText"));
        Assert.Null(city.Screen.Find("UIPostedPanel"));
        Assert.Equal(3, city.Role.Physical.physical);
        city.Click("UILogPanel/OKBtn");
    }
}

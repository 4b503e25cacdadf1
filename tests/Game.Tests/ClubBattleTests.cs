using System;
using Servers.Game;
using UnityEngine;
using Xunit;

// The club battle (job 54): from the club scene's ClubInstance building through the entrance list to
// the castles; a hero lent to a castle before the hours (the ClubLevel row's gold), and in the hours
// the castle's PVE wave fought by the castle's heroes on the battle engine, whose win opens the
// castle's boss. One game serves the class; the tests run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ClubBattleTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public ClubBattleTests(InCity city) => this.city = city;

    /// <summary>Sets the server's clock to that hour of today (the ClubConstant row's hours are 12:00 to 24:00).</summary>
    private void At(int hour) => city.Role.Server.ClockShift = DateTime.Today.AddHours(hour) - DateTime.Now;

    private string Key(string key) => StormLocalization.Get(key);

    [Fact]
    public void A_AHeroLentBeforeTheHoursWinsTheCastlesPveWaveInThem()
    {
        At(10);
        city.Click("CityClub");
        city.Click("ClubAddUIPanel(Clone)/allClubs/grid/0/btnJoin");
        city.Click("UILogPanel(Clone)/OKBtn");
        Assert.True(city.Screen.Until("ClubMainUIPanel(Clone)", 30), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        city.Click("ClubInstance");
        city.Click("ClubCompetitiveEntranceUIpanel(Clone)/scrollView/grid/0");
        city.Until(() => city.Screen.Find("ClubFbEntrancePanel(Clone)/labelTips")?.GetComponent<UILabel>().text == Key("clubfb_nothelp"));
        Assert.Equal(Key("ClubCastle_11_pve"), city.Text("castles/castle1/labelPve"));

        // Before the hours: lend the strongest hero to the first castle, for the level row's 1000 gold.
        long gold = city.Role.Res.gold;
        city.Click("castles/castle1");
        Assert.Equal(Key("CommunitySupport_others"), city.Text("info/btmModify/btmLabelButton"));
        city.Click("info/btmModify");
        city.Click("ScrollView/btmHeroGrid/0");
        city.Click("UILogPanel(Clone)/OKBtn");
        city.Until(() => city.Text("ClubFbEntrancePanel(Clone)/labelTips") == Key("clubfb_alreadyhelp"));
        Assert.Equal(gold - 1000, city.Role.Res.gold);
        ClubHeroHelpInfo mine = Servers.Game.ClubBattle.Of(city.Role.Server, Club.ClubOf(city.Role)).Helps[city.Role.Info.roleKey];
        Assert.Equal(11, mine.castleId);
        Assert.Equal("[fc62eb]" + mine.roleName + "[-]", city.Text("slots/slot0/heroPortrait/heroName"));
        city.Click("ClubFbHelpHeroPanel(Clone)/btnClose");

        // In the hours: the castle's wave, fought by the lent hero, won.
        At(14);
        gold = city.Role.Res.gold;
        city.Click("castles/castle1");
        city.Until(() => city.Screen.Find("info/btmModify/btmLabelButton")?.GetComponent<UILabel>().text == Key("clubfb_beginbattle"));
        city.Click("info/btmModify");
        Assert.True(city.Screen.Until("UIPostedPanel/btnFighting", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        Assert.True(city.Screen.Until("0 No Hero"), city.Screen.Tree());
        Player.Commands.Tap(city.Screen.Find("0 No Hero"));
        city.Click("heroGrid/0");
        city.Click("UIPostedPanel/btnFighting");
        Assert.True(city.Screen.Until("ClubFbResultPanel(Clone)/winTitle", 120), city.Screen.Tree());
        Assert.Equal(1, mine.isComplete);
        Assert.Equal(1, Servers.Game.ClubBattle.Of(city.Role).Used);
        Assert.Equal(gold + 2000, city.Role.Res.gold);

        // Back at the castles the first one's boss is open.
        city.Click("ClubFbResultPanel(Clone)/btnOK");
        Assert.True(city.Screen.Until("ClubFbEntrancePanel(Clone)", 60), city.Screen.Tree());
        city.Until(() => city.Text("castles/castle1/labelPve") == Key("ClubCastle_11_pvp"));
        Assert.Equal(Key("clubfb_alreadypass"), city.Text("ClubFbEntrancePanel(Clone)/labelTips"));
    }
}

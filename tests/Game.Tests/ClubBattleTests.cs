using System;
using System.Linq;
using Servers.Game;
using UnityEngine;
using Xunit;

// The club battle: from the club scene's ClubInstance building through the entrance list to
// the castles; a hero lent to a castle before the hours (the ClubLevel row's gold), taken down and up
// again, and in the hours the castle's PVE wave fought by the castle's heroes on the battle engine,
// whose win opens the castle's boss: its lineup, a challenge bought when none is left, an inspire and
// the replayed fight, the first castle taken on the server its level's first kill; the club ranking and the levels. One game serves the class; the tests run in name order.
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
        // The club boss comes first in the list, the club battle second.
        Assert.Equal(Key("Club_Function_4"), city.Text("ClubCompetitiveEntranceUIpanel(Clone)/scrollView/grid/1/nameLabel"));
        city.Click("ClubCompetitiveEntranceUIpanel(Clone)/scrollView/grid/1");
        city.Until(() => city.Screen.Find("ClubFbEntrancePanel(Clone)/labelTips")?.GetComponent<UILabel>().text == Key("clubfb_nothelp"));
        Assert.Equal(Key("ClubCastle_11_pve"), city.Text("castles/castle1/labelPve"));
        // The club's other two roles lend their strongest, one to each castle.
        Assert.Equal(string.Format(Key("club_help_num"), 1, 4), city.Text("castles/castle1/labelHelp"));
        Assert.Equal(string.Format(Key("club_help_num"), 1, 4), city.Text("castles/castle2/labelHelp"));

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
        Assert.Equal("[fc62eb]Aldric[-]", city.Text("slots/slot0/heroPortrait/heroName"));
        // Aldric's hero as the role meets Aldric (Others.Facing): the power of his first hero met, 140% of the role's strongest.
        Assert.Equal(Key("RankingTabPower") + Others.Facing(city.Role, Others.Get(city.Role.Server, 900001)).Lineup[0].fightPower, city.Text("slots/slot0/heroPortrait/heroPower"));
        Assert.Equal("[fc62eb]" + mine.roleName + "[-]", city.Text("slots/slot1/heroPortrait/heroName"));

        // A post with the changeHero right takes a castle's hero down to the idle ones and up again.
        Assert.Equal(Key("clubfb_switchhero"), city.Text("info/btmModify/btmLabelButton"));
        city.Click("info/btmModify");
        city.Click("slots/slot1");
        city.Until(() => city.Screen.Find("slots/slot1/emptyMark") != null);
        Assert.Equal(Servers.Game.ClubBattle.Idle, mine.castleId);
        city.Click("ScrollView/btmHeroGrid/0");
        city.Until(() => city.Screen.Find("slots/slot1/heroPortrait") != null);
        Assert.Equal(11, mine.castleId);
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

    [Fact]
    public void B_TheBossIsFoughtByALineupWithAChallengeBoughtWhenNoneIsLeftAndAnInspire()
    {
        // The first castle's boss (A won its wave with the day's one challenge): no lineup yet.
        city.Click("castles/castle1");
        city.Until(() => city.Screen.Find("ClubFbPVPPanel(Clone)/lblTodayCanFightTimes")?.GetComponent<UILabel>().text == "0/1");
        Assert.Equal(Key("OrnamentPick_doubtful"), city.Text("fightBtn/fightLabel"));
        city.Click("ClubFbPVPPanel(Clone)/fightBtn");
        // The castle's heroes: Aldric's (lent by the club's other role), then the role's own.
        city.Click("ScrollView/heroListGrid/1");
        city.Click("ClubFbPvpLineUpPanel(Clone)/btnClose");
        city.Until(() => city.Text("ClubFbPVPPanel(Clone)/fightBtn/fightLabel") == Key("WorldBoss_Button_Fight"));
        Assert.Equal(city.Role.Info.roleKey, Assert.Single(Servers.Game.ClubBattle.Of(city.Role).Pvp[11]).key);

        // No challenge left: the fight offers one for the constant row's 50 diamonds instead.
        int diamonds = city.Role.Res.diamond;
        city.Click("ClubFbPVPPanel(Clone)/fightBtn");
        Assert.Equal(string.Format(Key("MoneyNotic_GoldEnough"), 50), city.Text("MoneyNoticPanel(Clone)/contentLabel"));
        Assert.Null(city.Screen.Find("PVPPanel(Clone)"));
        city.Click("MoneyNoticPanel(Clone)/okButton");
        city.Until(() => city.Text("ClubFbPVPPanel(Clone)/lblTodayCanFightTimes") == "1/1");
        Assert.Equal(diamonds - 50, city.Role.Res.diamond);

        // Inspiring: the first ClubInspirePVP row's 20 diamonds for 5% more attack.
        city.Click("ClubFbPVPPanel(Clone)/inspireBtn");
        city.Click("MoneyNoticPanel(Clone)/okButton");
        city.Until(() => city.Text("ClubFbPVPPanel(Clone)/inspirePercentage") == string.Format(Key("club_battle_pvp_inspire_percent"), 5));
        Assert.Equal(diamonds - 70, city.Role.Res.diamond);

        // The fight is the server's, replayed; the boss (hero 104 at level 30: 42000 hp) keeps the damage it took.
        // The challenge earns the level row's awardPass (5000 gold, 50 contribution, a refining stone).
        long gold = city.Role.Res.gold;
        city.Click("ClubFbPVPPanel(Clone)/fightBtn");
        Assert.True(city.Screen.Until("ClubFbResultPanel(Clone)/btnOK", 120), city.Screen.Tree());
        Assert.NotNull(city.Screen.Find("ClubFbResultPanel(Clone)/loseTitle"));
        Servers.Game.ClubBattle.Fb fb = Servers.Game.ClubBattle.Of(city.Role.Server, Club.ClubOf(city.Role));
        long damage = fb.Damage[11][city.Role.Info.roleKey];
        Assert.True(damage > 0);
        Assert.Equal(42000, fb.BossHp[11] + damage);
        Assert.Equal(gold + 5000, city.Role.Res.gold);
        city.Click("ClubFbResultPanel(Clone)/btnOK");
        Assert.True(city.Screen.Until("ClubFbEntrancePanel(Clone)", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        Assert.Equal(Key("clubfb_firstkillclub_none"), city.Text("ClubFbEntrancePanel(Clone)/labelFirstKillClub"));
    }

    [Fact]
    public void C_TheFirstCastleTakenOnTheServerIsTheLevelsFirstKill()
    {
        // Aldric's hero joins the lineup, a challenge is bought and the boss falls (the role's heroes trained, so Aldric's as met too).
        foreach (HeroAttributeBean hero in Heroes.Of(city.Role).List)
            hero.attack = 50000;
        int diamonds = city.Role.Res.diamond;
        city.Click("castles/castle1");
        city.Until(() => city.Screen.Find("ClubFbPVPPanel(Clone)/lblTodayCanFightTimes")?.GetComponent<UILabel>().text == "0/1");
        // B's challenge ranks the role first, with the hp (per cent, rounded up) it left the boss.
        long left = Servers.Game.ClubBattle.Of(city.Role.Server, Club.ClubOf(city.Role)).BossHp[11];
        Assert.Equal(string.Format(Key("club_pvpresult_remainHp"), (left * 100 + 41999) / 42000), city.Text("ranks/rank1/remainHpLabel"));
        // Back from B's fight, the boss panel shows B's inspire again (the status reply of the tap brings it).
        Assert.Equal(string.Format(Key("club_battle_pvp_inspire_percent"), 5), city.Text("ClubFbPVPPanel(Clone)/inspirePercentage"));
        city.Click("ClubFbPVPPanel(Clone)/btnChangeTeam");
        city.Click("ScrollView/heroListGrid/0");
        city.Click("ClubFbPvpLineUpPanel(Clone)/btnClose");
        city.Click("ClubFbPVPPanel(Clone)/fightBtn");
        city.Click("MoneyNoticPanel(Clone)/okButton");
        city.Until(() => city.Text("ClubFbPVPPanel(Clone)/lblTodayCanFightTimes") == "1/1");
        city.Click("ClubFbPVPPanel(Clone)/fightBtn");
        Assert.True(city.Screen.Until("ClubFbResultPanel(Clone)/btnOK", 120), city.Screen.Tree());
        Assert.NotNull(city.Screen.Find("ClubFbResultPanel(Clone)/winTitle"));
        // The first kill's firstPassAward: 200 diamonds (the challenge cost 50).
        Assert.Equal(diamonds - 50 + 200, city.Role.Res.diamond);

        // The entrance names the club and its lord.
        city.Click("ClubFbResultPanel(Clone)/btnOK");
        Assert.True(city.Screen.Until("ClubFbEntrancePanel(Clone)", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        city.Until(() => city.Text("ClubFbEntrancePanel(Clone)/labelFirstKillClub") == "Aldric军团");
        Assert.Equal("Aldric", city.Text("ClubFbEntrancePanel(Clone)/labelFirstKillName"));
    }

    [Fact]
    public void D_TheClubsRankByTheLevelOpenedAndTheLevelsShowTheirAwards()
    {
        city.Click("ClubFbEntrancePanel(Clone)/btnRank");
        city.Until(() => city.Screen.Find("ClubFBRankPanel(Clone)/clubFbRanking")?.GetComponent<UILabel>().text == "1");
        Assert.Equal(Key("ClubLevel_1"), city.Text("ClubFBRankPanel(Clone)/clubFbProgress"));
        Assert.Equal("Aldric军团", city.Text("rankItemGrid/0/clubName"));
        Assert.Equal("3/30", city.Text("rankItemGrid/0/clubMenberNumLabel"));
        city.Click("ClubFBRankPanel(Clone)/btnClose");

        // The level chosen for the next day: the one row, open, its win award the 2000 gold of A.
        city.Click("ClubFbEntrancePanel(Clone)/btnTomorrow");
        Assert.Equal(Key("ClubLevel_1"), city.Text("battlesSuperGrid/0/levelNameLable"));
        Assert.NotNull(city.Screen.Find("battlesSuperGrid/0/alreadyOpen"));
        string[] Numbers(string grid) => Enumerable.Range(0, 3).Select(i => city.Screen.Find("awards/" + grid).transform.GetChild(i).Find("lblNumber").GetComponent<UILabel>().text).ToArray();
        Assert.Equal(new[] { "2000", "20", "2" }, Numbers("awardWin"));
        Assert.Equal(new[] { "5000", "50", "1" }, Numbers("awardAllPass"));
        Assert.Equal(new[] { "100", "200", "2" }, Numbers("awardPower"));
        Assert.Equal(new[] { "200", "500", "5" }, Numbers("awardFirst"));
        city.Click("ClubFBSelectedLevelPanel(Clone)/btnClose");
    }
}

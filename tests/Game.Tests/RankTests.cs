using System.Linq;
using Servers.Game;
using Xunit;

// Rankings (job 29): the ranking button opens the boards, ordered by the server from the roles it
// keeps; a row opens that player's lineup, and a hero of it its details. In name order, on one game.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class RankTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public RankTests(InCity city) => this.city = city;

    [Fact]
    public void A_ThePowerBoardRanksTheRolesAndARowOpensThatPlayersLineupAndHeroes()
    {
        city.Click("RankingBtn");
        city.Until(() => city.Screen.Find("rankGrid/6") != null);
        string power = Heroes.Of(city.Role).List.Sum(h => h.fightPower).ToString();   // the role's lineup, weaker than the others'
        Others[] ranked = Others.Of(city.Boot.Game).OrderByDescending(o => o.Power).ToArray();
        Assert.Equal(ranked[0].Info.name, city.Text("rankGrid/0/nameLabel"));
        Assert.Equal("Stand-in1", city.Text("rankGrid/6/nameLabel"));
        Assert.Equal(power, city.Text("rankGrid/6/fightLabel"));
        city.Until(() => city.Text("TotalRankingPanel/selftRankLabel") == "7");
        Assert.Equal(power, city.Text("TotalRankingPanel/selfValueLabel"));
        city.Click("rankGrid/1");
        city.Until(() => city.Text("RoleOwnHeroPanel/nameLabel") == ranked[1].Info.name);
        Assert.Equal("LV." + ranked[1].Info.lv, city.Text("RoleOwnHeroPanel/lvLabel"));
        HeroAttributeBean hero = ranked[1].Lineup[0];
        Assert.Equal(hero.fightPower.ToString(), city.Text("heroListGrid/0/heroPortrait/heroPower"));
        city.Click("heroListGrid/0");
        city.Until(() => city.Screen.Find("HeroDetailedAttributePanel/labelPower") != null);
        Assert.Equal(hero.fightPower.ToString(), city.Text("HeroDetailedAttributePanel/labelPower"));
        Assert.Equal(((int)hero.attack).ToString(), city.Text("HeroDetailedAttributePanel/labelAttack"));
        city.Click("HeroDetailedAttributePanel/btnClose");
        city.Click("RoleOwnHeroPanel/btnClose");
    }

    [Fact]
    public void B_TheHeroBoardRanksEachRoleByItsStrongestHero()
    {
        city.Click("rankTabListGrid/2");
        string best = Heroes.Of(city.Role).List.Max(h => h.fightPower).ToString();
        city.Until(() => city.Text("TotalRankingPanel/selfValueLabel") == best);
        string first = Others.Of(city.Boot.Game).OrderByDescending(o => o.Lineup.Max(h => h.fightPower)).First().Info.name;
        city.Until(() => city.Text("rankGrid/0/nameLabel") == first);
        Assert.Equal("7", city.Text("TotalRankingPanel/selftRankLabel"));
    }

    [Fact]
    public void BB_TheClubBoardListsTheClubsAndTheRoleHasNone()
    {
        city.Click("rankTabListGrid/5");
        city.Until(() => city.Screen.Find("rankGrid/0/leaderLabel") != null);
        Assert.Equal(Club.Of(city.Boot.Game).Count, city.Screen.Find("RankList/rankGrid").transform.childCount);
        Assert.Equal(Club.Of(city.Boot.Game)[0].Name, city.Text("rankGrid/0/nameLabel"));
        Assert.Equal("未上榜", city.Text("TotalRankingPanel/selftRankLabel"));
    }

    [Fact]
    public void C_AnUnknownPlayersLineupIsRefused()
    {
        ArenaCGMessage.CG_Show_RoleHero(12345);
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("No such player.", city.Text("UILogPanel/logText"));
    }
}

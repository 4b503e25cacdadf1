using System.Linq;
using Servers.Game;
using Xunit;

// Rankings: the ranking button opens the boards, ordered by the server from the roles it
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
        long own = Heroes.Of(city.Role).List.Sum(h => h.fightPower);
        string power = own.ToString();
        // The others as the role meets them (Others.Facing), some stronger, some weaker.
        Others[] ranked = Others.Of(city.Boot.Game).Select(o => Others.Facing(city.Role, o)).OrderByDescending(o => o.Power).ToArray();
        int at = ranked.Count(o => o.Power > own);
        Assert.Equal(ranked[0].Info.name, city.Text("rankGrid/0/nameLabel"));
        Assert.Equal("玩家1", city.Text("rankGrid/" + at + "/nameLabel"));
        Assert.Equal(power, city.Text("rankGrid/" + at + "/fightLabel"));
        city.Until(() => city.Text("TotalRankingPanel/selftRankLabel") == (at + 1).ToString());
        Assert.Equal(power, city.Text("TotalRankingPanel/selfValueLabel"));
        city.Click("rankGrid/0");
        // He leads the first club: its flag before his name, its name below.
        city.Until(() => city.Text("RoleOwnHeroPanel/nameLabel") == "[A]" + ranked[0].Info.name);
        Assert.Equal("LV." + ranked[0].Info.lv, city.Text("RoleOwnHeroPanel/lvLabel"));
        Assert.Equal("Aldric军团", city.Text("RoleOwnHeroPanel/clubLabel"));
        HeroAttributeBean hero = ranked[0].Lineup[0];
        Assert.Equal(hero.fightPower.ToString(), city.Text("heroListGrid/0/heroPortrait/heroPower"));
        city.Click("heroListGrid/0");
        city.Until(() => city.Screen.Find("HeroDetailedAttributePanel/labelPower") != null);
        Assert.Equal(hero.fightPower.ToString(), city.Text("HeroDetailedAttributePanel/labelPower"));
        Assert.Equal(((int)hero.attack).ToString(), city.Text("HeroDetailedAttributePanel/labelAttack"));
        // The hero wears its share of the gear the gear board counts: the first orange piece, a weapon.
        city.Until(() => city.Screen.Find("equipSlot1/lblName")?.GetComponent<UILabel>().text == "[ff7d00]赤霄剑[-]");
        city.Click("HeroDetailedAttributePanel/btnClose");
        city.Click("RoleOwnHeroPanel/btnClose");
    }

    [Fact]
    public void B_TheHeroBoardRanksEachRoleByItsStrongestHero()
    {
        city.Click("rankTabListGrid/2");
        long own = Heroes.Of(city.Role).List.Max(h => h.fightPower);
        city.Until(() => city.Text("TotalRankingPanel/selfValueLabel") == own.ToString());
        Others[] others = Others.Of(city.Boot.Game).Select(o => Others.Facing(city.Role, o)).OrderByDescending(o => o.Lineup.Max(h => h.fightPower)).ToArray();
        city.Until(() => city.Text("rankGrid/0/nameLabel") == others[0].Info.name);
        Assert.Equal((others.Count(o => o.Lineup.Max(h => h.fightPower) > own) + 1).ToString(), city.Text("TotalRankingPanel/selftRankLabel"));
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
    public void BC_AfterTheArenaBoardTheClubBoardShowsTheRolesClubLine()
    {
        // The arena board, next to last, shows no value line; the club board shows its own again.
        int tabs = city.Screen.Find("rankTabListGrid").transform.childCount;
        city.Click("rankTabListGrid/" + (tabs - 2));
        city.Until(() => city.Screen.Find("TotalRankingPanel/selfValueLabel") == null);
        city.Click("rankTabListGrid/5");
        Assert.Equal("无", city.Text("TotalRankingPanel/selfValueLabel"));
        Assert.Equal("我的军团：", city.Text("TotalRankingPanel/selftValueTileLabel"));
    }

    [Fact]
    public void C_AnUnknownPlayersLineupIsRefused()
    {
        ArenaCGMessage.CG_Show_RoleHero(12345);
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("该玩家不存在", city.Text("UILogPanel/logText"));
    }
}

using Xunit;

// Rankings (job 29): the ranking button opens the boards, ordered by the server from the roles it
// keeps; a row opens that player's lineup. In name order, on one game.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class RankTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public RankTests(InCity city) => this.city = city;

    [Fact]
    public void A_ThePowerBoardRanksTheRolesAndARowOpensThatPlayersLineup()
    {
        city.Click("RankingBtn");
        city.Until(() => city.Screen.Find("rankGrid/6") != null);
        Assert.Equal("Aldric", city.Text("rankGrid/0/nameLabel"));
        Assert.Equal("Stand-in1", city.Text("rankGrid/4/nameLabel"));   // level 30: 30000 between 31000 and 28000
        Assert.Equal("5", city.Text("TotalRankingPanel/selftRankLabel"));
        Assert.Equal("30000", city.Text("TotalRankingPanel/selfValueLabel"));
        city.Click("rankGrid/1");
        city.Until(() => city.Text("RoleOwnHeroPanel/nameLabel") == "Brenna");
        Assert.Equal("LV.37", city.Text("RoleOwnHeroPanel/lvLabel"));
        city.Click("RoleOwnHeroPanel/btnClose");
    }

    [Fact]
    public void B_ARoleWithoutGearIsNotOnTheGearBoard()
    {
        city.Click("rankTabListGrid/3");
        city.Until(() => city.Text("TotalRankingPanel/selftRankLabel") == "未上榜");
        Assert.Equal("0", city.Text("TotalRankingPanel/selfValueLabel"));
        Assert.Equal("Aldric", city.Text("rankGrid/0/nameLabel"));
        Assert.Null(city.Screen.Find("rankGrid/6"));
    }

    [Fact]
    public void C_AnUnknownPlayersLineupIsRefused()
    {
        ArenaCGMessage.CG_Show_RoleHero(12345);
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("No such player.", city.Text("UILogPanel/logText"));
    }
}

using Servers.Game;
using Xunit;

// Betting (job 38): a stake on the god of wealth's slot machine costs the row's diamonds and pays
// a draw of its brackets; the stakes are counted.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class MammonTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public MammonTests(InCity city) => this.city = city;

    [Fact]
    public void A_AStakePaysADrawOfTheFirstRow()
    {
        city.Click("SignInPanel/btnClose");
        city.Click("BettingBtn");
        Assert.Equal("100", city.Text("BettingPanel/enabledPage/labelCost"));
        Assert.Equal("3", city.Text("BettingPanel/enabledPage/labelRemainTimes"));
        int diamond = city.Role.Res.diamond;
        city.Click("BettingPanel/btnPlay");
        city.Until(() => city.Screen.Find("BettingPanel/rewardDialog") != null);
        int won = int.Parse(city.Text("BettingPanel/rewardDialog/labelReward"));
        Assert.InRange(won, 50, 500);
        Assert.Equal(diamond - 100 + won, city.Role.Res.diamond);
        Assert.Equal(diamond - 100 + won, RoleDataCenter.roleInfoData.roleResBean.diamond);
        city.Click("BettingPanel/rewardDialog");
        Assert.Equal("2", city.Text("BettingPanel/enabledPage/labelRemainTimes"));
        Assert.Equal("200", city.Text("BettingPanel/enabledPage/labelCost"));
    }

    [Fact]
    public void B_AStakeWithTooFewDiamondsIsRefused()
    {
        int diamond = city.Role.Res.diamond;
        city.Role.Res.diamond = 150;
        MammonCGMessage.CG_Mammon_Betting();
        city.Until(() => city.Screen.Tree().Contains("Not enough diamonds."));
        Assert.Equal(150, city.Role.Res.diamond);
        Assert.Equal(1, city.Role.State<Mammon.State>().Played);
        city.Role.Res.diamond = diamond;
    }
}

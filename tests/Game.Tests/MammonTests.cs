using Servers.Game;
using Xunit;

// Betting: a stake on the god of wealth's slot machine costs the row's diamonds and pays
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
        Assert.Equal("1", city.Text("BettingPanel/enabledPage/labelRemainTimes"));
        int diamond = city.Role.Res.diamond;
        city.Click("BettingPanel/btnPlay");
        city.Until(() => city.Screen.Find("BettingPanel/rewardDialog") != null);
        int won = int.Parse(city.Text("BettingPanel/rewardDialog/labelReward"));
        Assert.InRange(won, 50, 500);
        Assert.Equal(diamond - 100 + won, city.Role.Res.diamond);
        Assert.Equal(diamond - 100 + won, RoleDataCenter.roleInfoData.roleResBean.diamond);
        city.Click("BettingPanel/rewardDialog");
        // VIP 0's row allows one stake; the next row's stake waits for VIP 1.
        Assert.Equal("200", city.Text("BettingPanel/enabledPage/labelCost"));
        Assert.Equal("VIP1可再下注", city.Text("BettingPanel/enabledPage/labelInsufficientVIP"));
        // The winners' broadcast, asked for when the panel opens.
        city.Click("BettingPanel/btnClose");
        city.Click("BettingBtn");
        city.Until(() => city.Screen.Find("BettingPanel/ScrollView/listGrid/0") != null);
        Assert.Equal(city.Role.Info.name + "获得了" + won + "元宝", city.Text("BettingPanel/ScrollView/listGrid/0/labelReward"));
    }

    [Fact]
    public void B_AStakeBeyondTheVipRowIsRefused()
    {
        MammonCGMessage.CG_Mammon_Betting();
        city.Until(() => city.Screen.Tree().Contains("下注次数已用完"));
        Assert.Equal(1, city.Role.State<Mammon.State>().Played);
    }

    [Fact]
    public void C_AStakeWithTooFewDiamondsIsRefused()
    {
        city.Role.Info.vipLv = 1;
        city.Role.Res.diamond = 150;
        MammonCGMessage.CG_Mammon_Betting();
        city.Until(() => city.Screen.Tree().Contains("元宝不足"));
        Assert.Equal(150, city.Role.Res.diamond);
        Assert.Equal(1, city.Role.State<Mammon.State>().Played);
    }
}

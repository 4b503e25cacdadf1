/*
 * Drives the roulette in the shared city fixture, in name order. A spends the day's free spin and
 * waits for its log row and the paid price. B then sends a paid spin straight to the server with
 * 40 diamonds, which the price label in A shows to be too few.
 */
using Servers.Game;
using Xunit;

// Roulette: the day's free spin draws a prize of the wheel, gives roulette points and logs
// it; a paid spin needs its diamonds.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class TurnTableTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public TurnTableTests(InCity city) => this.city = city;

    [Fact]
    public void A_TheFreeSpinGivesAPrizePointsAndALogLine()
    {
        city.Click("SignInPanel/btnClose");
        city.Click("RouletteBtn");
        Assert.Equal("免费", city.Text("RoulettePanel/btnOneTime/oneTimeFree"));
        int diamond = city.Role.Res.diamond;
        long gold = city.Role.Res.gold;
        city.Click("RoulettePanel/btnOneTime");
        city.Until(() => city.Screen.Find("RoulettePanel/Logs/LogView/logGrid/0") != null);
        // The free label gives way to the paid price of 50 once the day's free spin is used, so
        // this wait also lets the spin's results arrive.
        city.Until(() => city.Screen.Find("RoulettePanel/btnOneTime/oneTimeMoney")?.GetComponent<UILabel>().text == "50");
        Assert.Equal("1010", city.Text("RoulettePanel/lblExchangeValue"));
        Assert.Equal(1010, city.Role.Res.turntableessence);
        TurnTableRewardData won = city.Role.State<TurnTable.State>().Log[0];
        // Each check applies only to its reward kind: kind 1 must raise gold and kind 2 diamonds
        // by the logged count, and any other kind passes both.
        Assert.True(won.rewardKind != 1 || city.Role.Res.gold == gold + won.rewardCount);
        Assert.True(won.rewardKind != 2 || city.Role.Res.diamond == diamond + won.rewardCount);
        Assert.Contains("x" + won.rewardCount, city.Text("RoulettePanel/Logs/LogView/logGrid/0/lblName"));
    }

    [Fact]
    public void B_APaidSpinWithTooFewDiamondsIsRefused()
    {
        int diamond = city.Role.Res.diamond;
        city.Role.Res.diamond = 40;
        TurntableCGMessage.CG_Play_TurnTable(1);
        city.Until(() => city.Screen.Tree().Contains("元宝不足，无法转动转盘"));
        Assert.Equal(40, city.Role.Res.diamond);
        // Single counts only the line that A's free spin logged, so the refused spin added none.
        Assert.Single(city.Role.State<TurnTable.State>().Log);
        // Puts the diamonds back so that later tests sharing the fixture see the role's real
        // count.
        city.Role.Res.diamond = diamond;
    }
}

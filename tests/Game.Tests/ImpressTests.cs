/*
 * Tests the tribute and ballot panels on one shared city fixture. The name orderer runs them A to
 * D, so each test relies on the state the one before it left. A uses the day's single tribute and
 * gains one draw. B sends a second tribute straight to the server and is refused. C spends the
 * draw and checks its code, its rank and the rank list. D asks for another draw with none left.
 */
using System.Linq;
using Servers.Game;
using Xunit;

// Tribute and ballot: the gold button opens the tribute panel; a tribute a day (the VIP
// row's count) for the Impress row's gold and a ballot draw; the draw gives a code and its place
// among today's codes. In name order, on one game.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ImpressTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public ImpressTests(InCity city) => this.city = city;

    [Fact]
    public void A_ATributeGivesTheRowsGoldAndADraw()
    {
        city.Click("moneyCtrl/Gold/Btn_Add");
        city.Until(() => city.Text("canGetGoldGroup/lblImpressGetGold") == "3000");   // 1000000 silver x level 30's impressPlayerLv 30 / 10000
        Assert.Equal("VIP0今日还可膜拜1次", city.Text("objImpressPanel/lblLeftImpressTimes"));
        // Gold is read before the tap, so the check below measures only this tribute's reward.
        long gold = city.Role.Res.gold;
        city.Click("objImpressPanel/btnImpressNormal");
        city.Until(() => city.Screen.Find("SuccessTips/lblSuccessText") != null);
        Assert.Equal("恭喜获得3000金币\n获得1次抽签机会", city.Text("SuccessTips/lblSuccessText"));
        Assert.Equal(gold + 3000, city.Role.Res.gold);
        Assert.Equal("1", city.Text("objImpressPanel/lblTodayCanChouQianTimes"));
        // With the day's one tribute used, the tribute button is removed and recharge is offered
        // in its place.
        Assert.Null(city.Screen.Find("objImpressPanel/btnImpressNormal"));
        Assert.NotNull(city.Screen.Find("objImpressPanel/btnRecharge"));   // a next VIP level (Vip rows): recharging raises the limit
        Assert.Equal("VIP1可多膜拜1次", city.Text("objImpressPanel/vipPrivilegeCtrl/tipTextLabel"));
    }

    [Fact]
    public void B_ASecondTributeInADayIsRefused()
    {
        long gold = city.Role.Res.gold;
        // The button is gone, so the request is sent directly to test the server's own limit.
        ImpressCGMessage.CG_Worship();
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("今日膜拜次数已用完", city.Text("UILogPanel/logText"));
        Assert.Equal(gold, city.Role.Res.gold);
        // Closes the refusal dialog so it doesn't cover the panel that C taps next.
        city.Click("UILogPanel/OKBtn");
    }

    [Fact]
    public void C_TheTributesDrawGivesABallotCodeAndItsPlaceToday()
    {
        city.Click("objImpressPanel/btnBallot");
        city.Until(() => city.Text("objDrawPanel/lblTodayCanChouQianTimes") == "1");
        city.Click("objDrawPanel/btnCQ");
        city.Until(() => city.Screen.Find("objOneTimesResultPanel/lblResultNuber") != null);
        // Single holds because A's tribute gave exactly one draw and C spends it here.
        BallotBean drawn = Impress.Of(city.Role).Ballots.Single();
        Assert.Equal(drawn.BallotCode.ToString(), city.Text("objOneTimesResultPanel/lblResultNuber"));
        // A rank of 0 is shown as not ranked; any other rank as today's place.
        Assert.Equal(drawn.rank == 0 ? "未上榜" : "今日第" + drawn.rank + "名", city.Text("objOneTimesResultPanel/lblRank"));
        Assert.Equal(drawn.BallotCode.ToString(), city.Text("gridCQRecords/0/lblBallotCode"));
        Assert.Equal("0", city.Text("objDrawPanel/lblTodayCanChouQianTimes"));
        Assert.Null(city.Screen.Find("objDrawPanel/btnCQ"));
        city.Click("ballotResultPanel/btnCloseResult");
        city.Click("ObjCQList/btnRanks");
        // The third row appearing shows the rank grid has filled before its first row is read.
        city.Until(() => city.Screen.Find("gridCQRanks/2") != null);
        BallotRankBean best = Impress.Rank(city.Boot.Game)[0];
        Assert.Equal(best.name, city.Text("gridCQRanks/0/lblRoleName"));
        Assert.Equal("上上签", city.Text("gridCQRanks/0/rankLabel"));
    }

    [Fact]
    public void D_WithNoDrawLeftTheBallotIsRefused()
    {
        // The draw button is gone after C, so the request is sent directly; the server refuses it
        // and stores no new ballot.
        ImpressCGMessage.CG_Ballot(1);
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("抽签次数不足", city.Text("UILogPanel/logText"));
        Assert.Single(Impress.Of(city.Role).Ballots);
    }
}

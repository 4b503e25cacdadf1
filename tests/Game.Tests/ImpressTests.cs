using Xunit;

// Tribute (job 30): the gold button opens the tribute panel; a tribute a day (the VIP row's count)
// for the Impress row's gold and a ballot draw. In name order, on one game.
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
        long gold = city.Role.Res.gold;
        city.Click("objImpressPanel/btnImpressNormal");
        city.Until(() => city.Screen.Find("SuccessTips/lblSuccessText") != null);
        Assert.Equal("恭喜获得3000金币\n获得1次抽签机会", city.Text("SuccessTips/lblSuccessText"));
        Assert.Equal(gold + 3000, city.Role.Res.gold);
        Assert.Equal("1", city.Text("objImpressPanel/lblTodayCanChouQianTimes"));
        Assert.Null(city.Screen.Find("objImpressPanel/btnImpressNormal"));
        Assert.NotNull(city.Screen.Find("objImpressPanel/objReachTopTimesNotice"));
    }

    [Fact]
    public void B_ASecondTributeInADayIsRefused()
    {
        long gold = city.Role.Res.gold;
        ImpressCGMessage.CG_Worship();
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("No tribute left today.", city.Text("UILogPanel/logText"));
        Assert.Equal(gold, city.Role.Res.gold);
    }
}

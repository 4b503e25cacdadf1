using Xunit;

// The data bus between the replies and the panels (DynamicDataCenter): a panel that opens shows the
// data that came before it, and an action's reply is handed on once, not replayed to a panel opened
// later. The tests share one game and run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class DynamicDataCenterTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public DynamicDataCenterTests(InCity city) => this.city = city;

    [Fact]
    public void A_APanelThatOpensShowsTheDataThatCameBeforeIt()
    {
        // The role's info and the month cards came at login: the recharge panel's VIP block and the
        // month card panel show them as they open.
        city.Click("topGroup/FirstRechargeBtn");
        city.Click("FirstChargePanel/btnRecharge");
        Assert.Equal("0/60", city.Text("RechargePanel/VipScore/vipScore"));
        Assert.Equal("60", city.Text("RechargePanel/VipScore/nextInfo/upgradeMoney"));
        Assert.Equal("V1", city.Text("RechargePanel/VipScore/nextInfo/nextLevel/vipLabel"));
        city.Click("RechargePanel/btnClose");
        city.Click("topGroup/MonthCardBtn");
        Assert.Equal("100", city.Text("MonthCardPanel/card25/lblDes"));
        Assert.Equal("购买立得250钻石", city.Text("MonthCardPanel/card25/objchargeNotice/lblImmediatlyGet"));
        city.Click("MonthCardPanel/btnClose");
    }

    [Fact]
    public void B_AnAttachmentsRewardIsNotShownAgainWhenTheMailboxOpensAgain()
    {
        city.Click("MailBtn");
        city.Click("mailItemGrid/1");
        city.Click("contentview/useBtn");
        city.Click("CommonRewardPanel/btnClose");
        city.Until(() => city.Screen.Find("CommonRewardPanel") == null);
        city.Click("MailPanel/btnClose");
        city.Until(() => city.Screen.Find("MailPanel") == null);

        city.Click("MailBtn");
        city.Until(() => city.Screen.Find("mailItemGrid/1") != null);
        Assert.Null(city.Screen.Find("CommonRewardPanel"));
    }
}

using Xunit;

// World red packets: a red packet in the world channel opens; a role grabs a share of what
// is left once, sees who got what and thanks the best grab. In name order, on one game.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class RedPacketTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public RedPacketTests(InCity city) => this.city = city;

    [Fact]
    public void A_AGrabTakesAShareOfWhatIsLeftAndShowsWhoGotWhat()
    {
        Assert.Equal("Aldric发了一个世界红包，快去抢吧！", city.Text("TopWorldRedPacketNotice/label"));
        city.Click("useHornTab/frameBg");
        city.Click("grid/2/objRedPacket");
        Assert.Equal("Aldric", city.Text("UIgetredpacket/lblRoleName"));
        long gold = city.Role.Res.gold;
        city.Click("objCanPick/btnOpen");
        city.Until(() => city.Screen.Find("gridRedPacket/2") != null);
        Assert.Equal("5个红包，已被抢3个", city.Text("UIredpacketlist/lblResourceDes"));
        Assert.Equal("10000", city.Text("UIredpacketlist/lblResourceNum"));    // 30000 left in 3 shares: twice the even part
        Assert.Equal("玩家1", city.Text("gridRedPacket/2/lblRoleName"));
        Assert.Equal(gold + 10000, city.Role.Res.gold);
        city.Click("gridRedPacket/2/objThanks");
        city.Until(() => city.Screen.Find("gridRedPacket/2/objThanksGray") != null);
        city.Click("UIredpacketlist/btnClose");
        city.Until(() => city.Screen.Find("grid/3/contentLabel") != null);
        Assert.Equal("谢谢老板的红包！", city.Text("grid/3/contentLabel"));
    }

    [Fact]
    public void B_ARoleGrabsAPacketOnlyOnce()
    {
        city.Click("grid/2/objRedPacket");
        city.Until(() => city.Screen.Find("objAlreadyPickedOut/btnViewDetail") != null);
        Assert.Null(city.Screen.Find("objCanPick"));
        long gold = city.Role.Res.gold;
        ChargefeeCGMessage.CG_Rob_ChargeFee(1, 1);
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("你已经抢过这个红包了", city.Text("UILogPanel/logText"));
        Assert.Equal(gold, city.Role.Res.gold);
    }
}

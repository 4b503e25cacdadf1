using Servers.Game;
using Xunit;

// Chat and horns: the chat strip opens to the world channel; a horn post (a free send of
// the day, then a horn item) comes back to every role and scrolls as a player notice; the system's
// notices scroll too. In name order, on one game.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ChatTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public ChatTests(InCity city) => this.city = city;

    [Fact]
    public void A_APostComesBackToTheWorldChannelAndScrollsAsAHorn()
    {
        city.Click("useHornTab/frameBg");
        city.Until(() => city.Screen.Find("useHornTab/bigWindow/List/grid/1") != null);
        Assert.Equal("军团招人，活跃的来！", city.Text("grid/1/contentLabel"));
        city.Click("useHornTab/bigWindow/itemIcon");
        Assert.Equal("3", city.Text("UseHornPanel/lblFreeTimes"));
        city.Screen.Run("type UseHornPanel/inputWords Hello world");
        city.Click("UseHornPanel/btnSend");
        city.Until(() => city.Screen.Find("grid/3/contentLabel") != null);
        Assert.Equal("Hello world", city.Text("grid/3/contentLabel"));
        Assert.Equal(2, Servers.Game.Broadcast.FreeLeft(city.Role));
        Assert.Equal(2, SystemDataCenter.freeChatTimes);
        Assert.Equal("玩家1喊道：Hello world", city.Text("UIPlayerHornPanel/containerPanel/TopPlayerNotice/label"));
        Assert.Contains("5点刷新", city.Text("UISystemHornPanel/containerPanel/TopSystemNotice/label"));
    }

    [Fact]
    public void B_AnEmptyMessageIsNotSent()
    {
        city.Click("useHornTab/bigWindow/itemIcon");
        city.Click("UseHornPanel/btnSend");
        Assert.Equal("[ffffff]内容不能为空[-]", city.Text("FlyTips/noticeST"));
        Assert.Equal(2, Servers.Game.Broadcast.FreeLeft(city.Role));
    }

    [Fact]
    public void C_WithNoFreeSendAndNoHornThePostIsRefused()
    {
        city.Role.State<Servers.Game.Broadcast.State>().FreeLeft = 0;
        city.Screen.Run("type UseHornPanel/inputWords Again");
        city.Click("UseHornPanel/btnSend");
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("免费发言次数已用完，喇叭不足", city.Text("UILogPanel/logText"));
        Assert.Null(city.Screen.Find("grid/4"));
    }

    [Fact]
    public void D_TheFreeSendsComeBackAtTheServersDayChange()
    {
        // No free send left (C); the next server day's time check tells the client the day's three.
        city.Click("UILogPanel/OKBtn");
        city.Click("UseHornPanel/btnClose");
        city.Role.Server.ClockShift = city.Role.Server.NextDay - System.DateTime.Now;
        SystemCGMessage.CG_Sys_GetTime(false);
        city.Until(() => SystemDataCenter.freeChatTimes == 3);
        city.Role.Server.ClockShift = System.TimeSpan.Zero;
        city.Click("useHornTab/bigWindow/itemIcon");
        Assert.Equal("3", city.Text("UseHornPanel/lblFreeTimes"));
    }

    [Fact]
    public void E_APostWithATagThatHoldsNoVipLevelScrollsAsTyped()
    {
        city.Screen.Run("type UseHornPanel/inputWords Hi <b>");
        city.Click("UseHornPanel/btnSend");
        city.Until(() => city.Screen.Find("UIPlayerHornPanel/containerPanel/TopPlayerNotice/label")?.GetComponent<UILabel>().text == "玩家1喊道：Hi <b>");
    }
}

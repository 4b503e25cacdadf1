/*
 * Drives the activity screens the way a player would, with clicks on named UI paths, in one game
 * session that all tests of the class share through the InCity fixture. The tests run in name
 * order, and each one starts from the panels the one before left open. A claim is checked twice.
 * First through the panel, against the role's resources held on the server. Then the same request
 * goes again straight through ActivityCGMessage, so the server's refusal notice shows and the
 * resources stay unchanged. OpenEvent finds an event row by its title rather than by its place in
 * the list.
 */
using UnityEngine;
using Servers.Game;
using Xunit;

// Activities: the hub of the activity rows opens each one's panel; the server-run events
// (GC_Show_Activity) show their detail, and a reward whose condition the role meets is claimed once.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ActivityTests : IClassFixture<InCity>
{
    /// <summary>
    /// The same fixture instance serves every test, so its screen and role state carry from one
    /// test to the next.
    /// </summary>
    private readonly InCity city;

    public ActivityTests(InCity city) => this.city = city;

    /// <summary>Taps the event of that name in the event list (other jobs' events share it).</summary>
    private void OpenEvent(string name)
    {
        // Until polls until the grid exists. The lambda returns no node, so the next line looks
        // the grid up again.
        city.Until(() => city.Screen.Find("OperationActivity/ListView/activityGrid") != null);
        Transform grid = city.Screen.Find("OperationActivity/ListView/activityGrid").transform;
        // The first row whose title label matches is clicked through its child name. If no row
        // matches, the test fails with the screen tree as the message.
        for (int i = 0; i < grid.childCount; i++)
            if (grid.GetChild(i).Find("title").GetComponent<UILabel>().text == name)
            {
                city.Click("OperationActivity/ListView/activityGrid/" + grid.GetChild(i).name);
                return;
            }
        Assert.Fail(name + " is not listed:\n" + city.Screen.Tree());
    }

    [Fact]
    public void A_TheHubOpensTheSignInCalendar()
    {
        city.Click("SignInPanel/btnClose");
        city.Click("ActivityBtn");
        Assert.Equal("每日签到", city.Text("ActivityPanel/ScrollView/grid/0/nameLabel"));
        city.Screen.Frames(1);
        city.Click("ActivityPanel/ScrollView/grid/0");
        Assert.True(city.Screen.Until("SignInPanel/sevenDaysPage/ScrollView/sevenDaysGrid/day1/btnSignIn"));
    }

    [Fact]
    public void B_TheLevelGoalsRewardIsClaimedOnce()
    {
        // This closes the sign-in calendar that A opened from the hub.
        city.Click("SignInPanel/btnClose");
        city.Click("OperationActivityBtn");
        OpenEvent("冲级有礼");
        const string Goal = "OperationActivity/activityCommon/ConditionView/conditionGrid/";
        Assert.Equal("角色达到30级（30/30）可领取", city.Text(Goal + "0/title"));
        int diamond = city.Role.Res.diamond;
        city.Click(Goal + "0/btnReward");
        city.Idle();
        // A claimed condition goes last.
        city.Until(() => city.Screen.Find(Goal + "2/btnOver") != null);
        Assert.Equal(diamond + 100, city.Role.Res.diamond);
        // The claim just made is sent again straight to the server, skipping the claimed button.
        // The server refuses it, and the diamonds stay at their earlier value plus 100.
        ActivityCGMessage.CG_Get_ActivityReward(Activity.LevelGoalId, 1, 0);
        city.Until(() => city.Screen.Tree().Contains("该奖励未达成或已领取"));
        Assert.Equal(diamond + 100, city.Role.Res.diamond);
    }

    [Fact]
    public void C_TheGodOfWealthsEventGoesToTheBetting()
    {
        // This relies on the event list that B left open.
        OpenEvent("财神");
        city.Click("OperationActivity/activityJump/btnJump");
        Assert.True(city.Screen.Until("BettingPanel/btnPlay"));
    }

    [Fact]
    public void D_AnExchangeTakesTheRowsMaterialsUpToItsCount()
    {
        city.Click("OperationActivity/btnClose");
        city.Click("ExchangeBtn");
        const string Row = "OperationActivityExchangePanel/ScrollView/myGrid/1/";
        // The colour tag shows the count state: green "1/1" before the exchange, red "0/1" after
        // it (checked below).
        Assert.Equal("[0eed00]1/1[-]", city.Text(Row + "exchangeTims"));
        int diamond = city.Role.Res.diamond;
        long gold = city.Role.Res.gold;
        city.Click(Row + "btnExchange");
        city.Until(() => city.Screen.Find("CommonRewardPanel") != null);
        Assert.Equal(diamond - 100, city.Role.Res.diamond);
        Assert.Equal(gold - 50000, city.Role.Res.gold);
        city.Until(() => city.Text(Row + "exchangeTims") == "[fc3200]0/1[-]");
        // The exchange is sent past the exhausted count straight to the server. It is refused, and
        // the diamonds stay 100 below where they started.
        ActivityCGMessage.CG_Request_Exchange(2);
        city.Until(() => city.Screen.Tree().Contains("已达兑换上限"));
        Assert.Equal(diamond - 100, city.Role.Res.diamond);
    }

    [Fact]
    public void E_TheDailySpinsDayIsClaimedOnceTheRoleSpun()
    {
        city.Click("OperationActivityExchangePanel/btnClose");
        city.Click("RouletteBtn");
        city.Click("RoulettePanel/btnOneTime");
        // The role spins first, so the event's "spun today" condition holds. The wait lasts until
        // the server records the spin on its own Today.
        city.Until(() => city.Role.State<TurnTable.State>().LastSpin == city.Role.Server.Today);
        city.Click("OperationActivityBtn");
        OpenEvent("每日转盘");
        // The event began the day before the server: this is its second day.
        Assert.Equal("第2天：已转动大转盘，可领取", city.Text("OperationActivity/activityDaily/todayNotice"));
        int diamond = city.Role.Res.diamond;
        city.Click("OperationActivity/activityDaily/btnTodayGet");
        city.Until(() => city.Screen.Find("OperationActivity/activityDaily/btnTodayOver") != null);
        Assert.Equal(diamond + 40, city.Role.Res.diamond);

        // Its days are the server's: the third begins at 05:00, not at the hour the server started.
        Servers.GameServer server = city.Role.Server;
        // This shifts the server clock to one minute before NextDay. For example, at 14:00 with
        // NextDay at 05:00, the shift grows by 14h59m. The clock then adds two more minutes, one
        // past NextDay, and resets to zero for the later tests.
        server.ClockShift += server.NextDay.AddMinutes(-1) - server.Now;
        Assert.Equal(2, Activity.Detail(city.Role, Activity.DailySpinId).curDay);
        server.ClockShift += System.TimeSpan.FromMinutes(2);
        Assert.Equal(3, Activity.Detail(city.Role, Activity.DailySpinId).curDay);
        server.ClockShift = System.TimeSpan.Zero;
    }

    [Fact]
    public void F_HalfPriceGoodsAreBoughtSeveralAtOnceUpToTheirCount()
    {
        // This uses the event list that E opened.
        OpenEvent("半价兑换");
        const string Goods = "OperationActivity/activityShop/GoodsView/goodsGrid/0/";
        Assert.Equal("50", city.Text(Goods + "newCostNum"));
        int diamond = city.Role.Res.diamond;
        long gold = city.Role.Res.gold;
        city.Click(Goods + "btnExchange");
        // One add raises the quantity from 1 to 2. The cost goes from 50 to 100 diamonds, and the
        // gold gained is 200000. The prompt then reads 3/5, which is 5 minus the 2 bought.
        city.Click("OperationActiviyMulBuy/btnAdd");
        Assert.Equal("100", city.Text("OperationActiviyMulBuy/costNum"));
        city.Click("OperationActiviyMulBuy/btnConfirm");
        city.Until(() => city.Text(Goods + "promptLabel") == "活动期间可兑换3/5次");
        Assert.Equal(diamond - 100, city.Role.Res.diamond);
        Assert.Equal(gold + 200000, city.Role.Res.gold);
        // Sent straight to the server past the remaining count, this claim is refused. The
        // diamonds are unchanged.
        ActivityCGMessage.CG_Get_ActivityReward(Activity.HalfPriceId, 1, 4);
        city.Until(() => city.Screen.Tree().Contains("已达兑换上限"));
        Assert.Equal(diamond - 100, city.Role.Res.diamond);
    }

    [Fact]
    public void G_TheHubOpensTheInvitesAndALevelUpToAShareRowPromptsTheShare()
    {
        city.Click("ActivityBtn");
        // The fourth hub row opens the invites panel.
        city.Click("ActivityPanel/ScrollView/grid/3");
        Assert.True(city.Screen.Until("InviteActivePanel/inviteFriendPage/lblinviteCode"), city.Screen.Tree());
        city.Click("InviteActivePanel/btnClose");

        // A role of level 9 reaches the first share row's level 10: the level-up note, then the share's prompt.
        city.Role.Info.lv = 9;
        // The server's level-9 info is pushed to the client. The wait lasts until the client's
        // role data reads 9, and only then is the level-up note dismissed.
        city.Role.PushInfo();
        NetService.sendHeartbeatTime = 0;
        city.Until(() => RoleDataCenter.roleInfoData.roleInfoBean.lv == 9);
        city.Click("LevelUpNotepanel/okButton");
        // The 8100 experience takes the level-9 role to level 10, the first share row's level. The
        // click that follows dismisses the note for that rise before the share panel is checked.
        city.Role.AddExp(8100);
        NetService.sendHeartbeatTime = 0;
        city.Click("LevelUpNotepanel/okButton");
        Assert.True(city.Screen.Until("ShareJumpPanel/shareBtn"), city.Screen.Tree());
        Assert.Equal("达到10级分享", city.Text("ShareJumpPanel/prompt"));
        // Its share button shares through the SDK, and the server counts the share.
        city.Click("ShareJumpPanel/shareBtn");
        // The share counts once it appears in the server's Shares state for the role.
        city.Until(() => city.Role.State<Shares.State>().Shared.Count == 1);
    }
}

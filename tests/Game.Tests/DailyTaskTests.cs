/*
 * Plays the daily task panel on one shared city game, where each test builds on the state the last
 * one left. The sign-in chore is claimed for 20000 gold and 40 points. A direct claim of an
 * unfinished chore is refused with the points still at 40. The second chest pays 20 diamonds once,
 * while the third stays shut and a repeat chest request is refused.
 */
using Servers.Game;
using Xunit;

// Daily tasks: a chore done (the day's sign-in) gives its reward and points once; the point
// chests open at their thresholds.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class DailyTaskTests : IClassFixture<InCity>
{
    private const string SignInChore = "DailyTaskPanel/ScrollView/taskGrid/0";
    private readonly InCity city;

    public DailyTaskTests(InCity city) => this.city = city;

    [Fact]
    public void A_TheSignInChoreIsClaimedForItsRewardAndPoints()
    {
        // Signing in on day one is what completes the chore at grid 0, giving the 1/1 progress
        // checked below.
        city.Click("SignInPanel/sevenDaysPage/ScrollView/sevenDaysGrid/day1/btnSignIn");
        city.Click("CommonRewardPanel/btnClose");
        city.Click("SignInPanel/btnClose");
        city.Click("DailyTaskBtn");
        Assert.Equal("1/1", city.Text(SignInChore + "/progressLabel"));
        long gold = city.Role.Res.gold;
        city.Click(SignInChore + "/btnDeliver");
        city.Idle();
        // A claimed chore goes to the end of the list.
        city.Until(() => city.Screen.Find("DailyTaskPanel/ScrollView/taskGrid/2/gained") != null);
        Assert.Equal(gold + 20000, city.Role.Res.gold);
        Assert.Equal("40", city.Text("DailyTaskPanel/integralLabel"));
    }

    [Fact]
    public void B_AnUnfinishedChoreIsRefused()
    {
        Assert.NotNull(city.Screen.Find("DailyTaskPanel/ScrollView/taskGrid/0/btnGo"));
        // Sent straight to the server past the panel, which offers only a go button for this
        // chore.
        TaskCGMessage.CG_TaskDaily_Reward(2);
        city.Until(() => city.Screen.Tree().Contains("该任务尚未完成"));
        Assert.Equal(40, city.Role.State<TaskDaily.State>().Points);
    }

    [Fact]
    public void C_AChestOpensAtItsPointsAndOnlyOnce()
    {
        int diamond = city.Role.Res.diamond;
        city.Click("DailyTaskPanel/Boxes/box2");
        city.Click("DailyTaskBoxAwardPanel/btnGetAward");
        city.Idle();
        city.Until(() => city.Screen.Find("DailyTaskPanel/Boxes/box2/opened") != null);
        Assert.Equal(diamond + 20, city.Role.Res.diamond);
        // With 40 points the third chest can't be taken yet, so its panel shows only the disabled
        // button.
        city.Click("DailyTaskPanel/Boxes/box3");
        Assert.NotNull(city.Screen.Find("DailyTaskBoxAwardPanel/btnCanNotGetAward"));
        TaskCGMessage.CG_TaskDaily_IntegrationReward(2);
        city.Until(() => city.Screen.Tree().Contains("logText \"已领取\""));
    }
}

using Servers.Game;
using Xunit;

// Activities (job 34): the hub of the activity rows opens each one's panel; the server-run events
// (GC_Show_Activity) show their detail, and a reward whose condition the role meets is claimed once.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ActivityTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public ActivityTests(InCity city) => this.city = city;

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
}

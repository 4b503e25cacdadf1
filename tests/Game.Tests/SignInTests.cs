/*
 * Checks the seven-day sign-in on one shared InCity, in name order, so each test builds on the
 * last. A tap on day one signs it. A second sign-in the same day is refused. A one-day clock shift
 * signs day two. A forced seventh-day state offers the luxury entry, which is refused without a
 * recharge.
 */
using System;
using Servers.Game;
using Xunit;

// Sign-in: the city opens the calendar on the day's first entry; a day is signed once.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class SignInTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public SignInTests(InCity city) => this.city = city;

    [Fact]
    public void A_TheCityOpensTheCalendarAndTheFirstDayIsSigned()
    {
        // The gold before the tap, so the check below sees exactly the 10000 this sign-in adds.
        long gold = city.Role.Res.gold;
        city.Click("SignInPanel/sevenDaysPage/ScrollView/sevenDaysGrid/day1/btnSignIn");
        city.Idle();
        // The reward panel is the sign that the server's reply has come back.
        city.Until(() => city.Screen.Find("CommonRewardPanel") != null);
        Assert.Equal(gold + 10000, city.Role.Res.gold);
        Assert.NotNull(city.Screen.Find("day1/signedMark"));
        Assert.Null(city.Screen.Find("day1/btnSignIn"));
        Assert.NotNull(city.Screen.Find("day2/tomorrowMark"));
    }

    [Fact]
    public void B_ASecondSignInTheSameDayIsRefused()
    {
        int diamond = city.Role.Res.diamond;
        // Sent straight to the server, since day one's button is gone once it is signed.
        SignInCGMessage.CG_SignIn(SignInLogic.SEVEN_DAYS_SIGN_IN);
        city.Until(() => city.Screen.Find("UILogPanel") != null);
        Assert.Contains("今日已签到", city.Screen.Tree());
        Assert.Equal(diamond, city.Role.Res.diamond);
    }

    [Fact]
    public void B_TheNextDayTheSecondDayIsSigned()
    {
        long gold = city.Role.Res.gold;
        // The server's today moves one day on, so it takes this as the next day.
        city.Role.Server.ClockShift = TimeSpan.FromDays(1);
        SignInCGMessage.CG_SignIn(SignInLogic.SEVEN_DAYS_SIGN_IN);
        city.Until(() => city.Role.Res.gold != gold);
        // Put back before the asserts, so the later tests run on the real date.
        city.Role.Server.ClockShift = TimeSpan.Zero;
        Assert.Equal(2, city.Role.State<SignIn.State>().Days7);
        Assert.Equal(gold + 20000, city.Role.Res.gold);
    }

    [Fact]
    public void C_AfterTheSeventhDayTheLuxuryDayWaitsForARecharge()
    {
        SignIn.State st = city.Role.State<SignIn.State>();
        // Seven days done and the last one yesterday, so today offers the entries after the
        // seventh.
        st.Days7 = 7;
        st.Last = city.Role.Server.Today.AddDays(-1);
        Assert.Equal(new[] { SignIn.Normal, SignIn.Luxury }, SignIn.List(st, city.Role.Server.Today).ConvertAll(i => i.type));
        SignInCGMessage.CG_SignIn(SignIn.Luxury);
        city.Until(() => city.Screen.Tree().Contains("当日充值后才能领取豪华签到奖励"));
    }
}

using System.Linq;
using Servers.Game;
using Xunit;

// Limited-time recruit: the HUD's time-limited button opens the event; a ten recruit
// gives points that move the rank board and make a score box ready; a box gives its rewards once,
// and one above the score stays shut; the demo fight of a featured hero is fought on the server,
// replayed, and leaves back to the event. The tests share one game and run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class LimitRecruitTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public LimitRecruitTests(InCity city) => this.city = city;

    /// <summary>The heroes the role holds, and those it holds again as the fragments that compose one.</summary>
    private int Gained() => Heroes.Of(city.Role).List.Count + Heroes.Of(city.Role).Fragments.Sum(f => f.count / HeroFragmentTemplateVODataCenter.GetTemplateVO(f.heroFragmentId).synthesis);

    [Fact]
    public void A_TenRecruitGivesPointsThatMoveTheBoard()
    {
        city.Click("MainCityUIPanel/topGroup/TimeLimitedActivityBtn");
        // The details come with the panel's CG_Show_LimitRecruitDetail.
        city.Until(() => city.Text("limit_find_hero/lblHeroName") == "紫霄真人");
        city.Click("limit_find_hero/btnRight");
        Assert.Equal("玄冥仙子", city.Text("limit_find_hero/lblHeroName"));
        Assert.Equal("未上榜", city.Text("limit_find_hero/rank/mine/lblRank"));
        city.Until(() => city.Text("limit_find_hero/recruitTen/lblDiamond") == "2800");

        int diamonds = city.Role.Res.diamond, heroes = Gained();
        city.Click("limit_find_hero/recruitTen");
        city.Until(() => city.Screen.Find("RecruitResultUIpanel") != null);
        city.Click("RecruitResultUIpanel");
        city.Click("RecruitResultUIpanel/funcCtrl/btnOk");

        Assert.Equal(diamonds - 2800, city.Role.Res.diamond);
        Assert.Equal(heroes + 10, Gained());
        Assert.Equal(100, LimitRecruit.Of(city.Role).Score);
        Assert.Equal(city.Role.Info.name, city.Text("limit_find_hero/rank/scrollView/grid/0/lblName"));
        Assert.Equal("100", city.Text("limit_find_hero/rank/scrollView/grid/0/lblScore"));
        Assert.Equal("100", city.Text("limit_find_hero/rank/mine/lblScore"));
        Assert.NotNull(city.Screen.Find("limit_find_hero/boxes/box0/readyEffect"));
        Assert.Null(city.Screen.Find("limit_find_hero/boxes/box1/readyEffect"));
    }

    [Fact]
    public void B_AReadyBoxGivesItsRewardOnce()
    {
        long gold = city.Role.Res.gold;
        city.Click("limit_find_hero/boxes/box0");
        Assert.Equal("10000", city.Text("DailyTaskBoxAwardPanel/awardGrid/AwardItem/lblNumber"));
        city.Click("DailyTaskBoxAwardPanel/btnGetAward");
        city.Until(() => city.Screen.Find("limit_find_hero/boxes/box0/open") != null);
        Assert.Equal(gold + 10000, city.Role.Res.gold);

        ActivityCGMessage.CG_Get_ActivityReward(LimitRecruit.ActivityId, 1, 1);
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("该宝箱已开启", city.Text("UILogPanel/logText"));
        city.Click("UILogPanel/OKBtn");
        Assert.Equal(gold + 10000, city.Role.Res.gold);
    }

    [Fact]
    public void C_ABoxAboveTheScoreStaysShut()
    {
        city.Click("limit_find_hero/boxes/box1");
        Assert.Equal("未达成", city.Text("DailyTaskBoxAwardPanel/btnCanNotGetAward/Label"));
        Assert.Null(city.Screen.Find("DailyTaskBoxAwardPanel/btnGetAward"));
        city.Click("DailyTaskBoxAwardPanel/btnCanNotGetAward");

        int tickets = Bag.CountOf(city.Role, 1901);
        ActivityCGMessage.CG_Get_ActivityReward(LimitRecruit.ActivityId, 2, 1);
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("积分不足，无法开启该宝箱", city.Text("UILogPanel/logText"));
        city.Click("UILogPanel/OKBtn");
        Assert.Equal(tickets, Bag.CountOf(city.Role, 1901));
        Assert.DoesNotContain(2, LimitRecruit.Of(city.Role).OpenedBoxes);
    }

    [Fact]
    public void D_TheFreeRecruitIsRefusedWhileItCoolsDown()
    {
        int diamonds = city.Role.Res.diamond, heroes = Gained();
        Assert.Equal("免费", city.Text("limit_find_hero/recruitOne/lblFree"));
        city.Click("limit_find_hero/recruitOne");
        city.Until(() => city.Screen.Find("RecruitResultUIpanel") != null);
        city.Click("RecruitResultUIpanel");
        city.Click("RecruitResultUIpanel/funcCtrl/btnOk");
        Assert.Equal(diamonds, city.Role.Res.diamond);
        Assert.Equal(110, LimitRecruit.Of(city.Role).Score);

        // The recruit list comes with the reply: the card counts down to the next free draw, which the server refuses until then.
        city.Until(() => city.Screen.Find("limit_find_hero/recruitOne/lblFree") == null);
        RecruitCGMessage.CG_Hero_Recruit(5, 1);
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("免费招募时间未到", city.Text("UILogPanel/logText"));
        city.Click("UILogPanel/OKBtn");
        Assert.Equal(diamonds, city.Role.Res.diamond);
        Assert.Equal(heroes + 1, Gained());
        Assert.Equal("110", city.Text("limit_find_hero/rank/mine/lblScore"));
    }

    [Fact]
    public void E_TheDemoFightOfAFeaturedHeroIsReplayedAndLeavesBackToTheEvent()
    {
        city.Click("limit_find_hero/btnLeft");
        Assert.Equal("紫霄真人", city.Text("limit_find_hero/lblHeroName"));
        city.Click("limit_find_hero/btnPvp");
        city.Until(() => city.Screen.Find("PVPPanel") != null);
        Assert.True(city.Screen.Until("PVPResultPanel/backBtn", 90), city.Screen.Tree());
        // The hero at the role's level beats the weakest role's lead hero: the result shows the hero.
        Assert.NotNull(city.Screen.Find("PVPResultPanel/winOBJ"));
        Assert.Equal("[fc62eb]紫霄真人[-]", city.Text("PVPResultPanel/resultHeroInfo/heroNameValue"));

        city.Click("PVPResultPanel/backBtn");
        // The event panel opens again in the city, without the last recruit's result: that reply was handed on once.
        Assert.True(city.Screen.Until("limit_find_hero/lblHeroName", 60), city.Screen.Tree());
        city.Until(() => city.Screen.Find("limit_find_hero/lblHeroName")?.GetComponent<UILabel>().text == "紫霄真人");
        Assert.Null(city.Screen.Find("RecruitResultUIpanel"));
        Assert.Equal("110", city.Text("limit_find_hero/rank/mine/lblScore"));

        // A hero that the event does not feature is refused.
        ActivityCGMessage.CG_Activity_Pvp(101);
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("该武将不在本次活动中", city.Text("UILogPanel/logText"));
        city.Click("UILogPanel/OKBtn");
        Assert.NotNull(city.Screen.Find("limit_find_hero"));
    }
}

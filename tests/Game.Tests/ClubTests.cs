using Servers.Game;
using UnityEngine;
using Xunit;

// The club: from the CityClub building through the join panel and the create panel
// (the ClubConstant row's diamonds, the join rule's level) into the club scene, its hall, its notice
// and a donation (the Offer rows); then the refusals they rest on. One game serves the class; the
// tests run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ClubTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public ClubTests(InCity city) => this.city = city;

    private void Type(string path, string text)
    {
        Assert.True(city.Screen.Until(path), city.Screen.Tree());
        UICamera.Type(city.Screen.Find(path), text);
    }

    [Fact]
    public void A_CreateTheClubAndEnterItsHall()
    {
        int diamonds = city.Role.Res.diamond;
        city.Click("CityClub");
        // The list shows the other roles' clubs.
        Assert.Equal("Aldric军团", city.Text("ClubAddUIPanel(Clone)/allClubs/grid/0/lblName"));
        city.Click("ClubAddUIPanel(Clone)/btnCreate");
        // The panel opens with a random name no club holds, its first character the mark; 随机 draws another.
        string drawn = city.Text("ClubCreateUIPanel(Clone)/inputName/Label");
        Assert.Equal(drawn.Substring(0, 1), city.Text("ClubCreateUIPanel(Clone)/inputMark/Label"));
        city.Click("ClubCreateUIPanel(Clone)/btnRandomName");
        city.Until(() => city.Text("ClubCreateUIPanel(Clone)/inputName/Label") != drawn);
        // A name over the length limit sends nothing.
        Type("ClubCreateUIPanel(Clone)/inputName", "一二三四五六七");
        Type("ClubCreateUIPanel(Clone)/inputMark", "IL");
        city.Click("ClubCreateUIPanel(Clone)/btnOK");
        Assert.Equal("[ffffff]名字太长[-]", city.Text("FlyTips/noticeST"));
        Assert.Equal(0, city.Role.Info.clubId);
        Type("ClubCreateUIPanel(Clone)/inputName", "Iron Lotus");
        // The join rule's level goes a step up from its lowest (the club function's opening level).
        city.Click("ClubCreateUIPanel(Clone)/joinSetting/btnAddLv");
        Assert.Equal("Lv.27起", city.Text("ClubCreateUIPanel(Clone)/joinSetting/lblLv"));
        city.Click("ClubCreateUIPanel(Clone)/btnOK");
        city.Click("UILogPanel(Clone)/OKBtn");
        Assert.True(city.Screen.Until("ClubMainUIPanel(Clone)", 30), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        Assert.Equal(diamonds - 500, city.Role.Res.diamond);
        Assert.Equal(27, Club.ClubOf(city.Role).LimitLv);
        city.Click("ClubHall");
        city.Until(() => city.Screen.Find("detailPage/lblClubName")?.GetComponent<UILabel>().text == "Iron Lotus");
        Assert.Equal("1/30", city.Text("detailPage/lblClubMemberNum"));
        Assert.Equal("掌门", city.Text("detailPage/lblPersonalJob"));
        city.Click("ClubInfoPanel(Clone)/btnClose");
        city.Until(() => city.Screen.Find("ClubInfoPanel(Clone)") == null);
    }

    [Fact]
    public void B_ChangeTheNotice()
    {
        city.Click("ClubNotice");
        city.Click("ClubNotice/uiGroup/notice/modifyBtn");
        Type("ClubInputNoticePanel(Clone)/inputNotice", "Train daily, donate daily.");
        city.Click("ClubInputNoticePanel(Clone)/btnOk");
        city.Until(() => city.Screen.Find("ClubNotice/uiGroup/notice/noticeText")?.GetComponent<UILabel>().text == "Train daily, donate daily.");
        Assert.Equal("Train daily, donate daily.", Club.ClubOf(city.Role).Affiche);
    }

    [Fact]
    public void C_DonateOnce()
    {
        long gold = city.Role.Res.gold;
        city.Click("ClubContribution");
        // The rows are the Offer rows, once the club's state of the day has come.
        city.Until(() => city.Screen.Find("Clubcontribution(Clone)/items/item1/title")?.GetComponent<UILabel>().text == "金币捐献");
        city.Click("Clubcontribution(Clone)/items/item1/costBtn");
        city.Until(() => city.Screen.Find("Clubcontribution(Clone)/items/item1/costBtn") == null);
        Assert.NotNull(city.Screen.Find("Clubcontribution(Clone)/items/item1/alreadyBtn"));
        Assert.Equal(gold - 10000, city.Role.Res.gold);
        Assert.Equal("10", city.Text("Clubcontribution(Clone)/selfContribute"));
        Assert.Equal("5", city.Text("Clubcontribution(Clone)/clubScore"));
    }

    [Fact]
    public void D_ASecondDonationTheSameDayIsRefused()
    {
        long gold = city.Role.Res.gold;
        ClubCGMessage.CG_Contribution(1, city.Role.Info.clubId);
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") != null);
        Assert.Contains("今日已进行过此项捐献", city.Text("UILogPanel(Clone)/logText"));
        Assert.Equal(gold, city.Role.Res.gold);
        city.Click("UILogPanel(Clone)/OKBtn");
    }

    [Fact]
    public void E_TheFirstScoreChestOpensOnceTheScoreReachesIt()
    {
        long gold = city.Role.Res.gold;
        // The gold donation's 5 points are below the first chest's 10: the diamond one's 10 more reach it.
        city.Click("Clubcontribution(Clone)/items/item2/costBtn");
        city.Until(() => city.Text("Clubcontribution(Clone)/clubScore") == "15");
        city.Click("Clubcontribution(Clone)/scoreSlider/box1");
        Assert.Equal("5000", city.Text("ClubBoxRewardPanel(Clone)/awardGrid/AwardItem(Clone)/lblNumber"));
        city.Click("ClubBoxRewardPanel(Clone)/btnGetAward");
        city.Until(() => city.Screen.Find("Clubcontribution(Clone)/scoreSlider/box1/openBox") != null);
        Assert.Equal(gold + 5000, city.Role.Res.gold);
        city.Click("Clubcontribution(Clone)/btnClose");
        city.Until(() => city.Screen.Find("Clubcontribution(Clone)") == null);
    }

    [Fact]
    public void F_TheTreasurySellsForContribution()
    {
        long gold = city.Role.Res.gold;
        city.Click("ClubTreasury");
        // The 40 points of the two donations pay the gold row's 5; its one purchase is then gone from the list.
        city.Click("ClubShop(Clone)/tab1/ScrollView/shopItemGrid/0/buyBtn");
        city.Until(() => Club.MemberOf(city.Role).Cur == 35);
        Assert.Equal(gold + 20000, city.Role.Res.gold);
        city.Click("ClubShop(Clone)/btnClose");
        city.Until(() => city.Screen.Find("ClubShop(Clone)") == null);
    }
}

using System.Collections.Generic;
using System.Linq;
using Servers.Game;
using Xunit;

// Treasure draw: the LookForFairy building opens the treasure panel; a daily free draw,
// a ten draw for diamonds that also gives essence, the server-wide log of the announced draws; the
// server refuses a draw the role can't pay. The tests share one game and run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class LotteryTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public LotteryTests(InCity city) => this.city = city;

    private void OpenTreasure()
    {
        city.Click("SceneUIPanelCity/CityLookForFairy");
        city.Until(() => city.Screen.Find("TreasureUIPanel/items/item1/lblName")?.GetComponent<UILabel>().text == "仙缘寻宝");
    }

    /// <summary>What the role holds of each thing the pools give.</summary>
    private List<long> Holdings() => new List<long> { city.Role.Res.gold, Bag.CountOf(city.Role, 7), Bag.CountOf(city.Role, 1901), Heroes.Of(city.Role).List.Count };

    [Fact]
    public void A_DailyFreeDrawGivesWhatItShows()
    {
        OpenTreasure();
        Assert.Equal("3/3", city.Text("TreasureUIPanel/items/item0/lblTimes"));
        city.Click("TreasureUIPanel/items/item0");
        Assert.Equal("免费", city.Text("TreasureUIPanel/detail/btnOne/lblFree"));
        int diamonds = city.Role.Res.diamond;
        List<long> before = Holdings();
        city.Click("TreasureUIPanel/detail/btnOne");
        city.Until(() => city.Screen.Find("TreasureRewardPanel/btnOk") != null);

        Assert.Equal(diamonds, city.Role.Res.diamond);
        long shown = long.Parse(city.Text("TreasureRewardPanel/awardGrid/award(Clone)/lblNum"));
        List<long> after = Holdings();
        Assert.Single(Enumerable.Range(0, 4).Where(i => after[i] != before[i]));
        Assert.Contains(Enumerable.Range(0, 4), i => after[i] - before[i] == shown);
        city.Click("TreasureRewardPanel/btnOk");
        // The next free use waits for the row's cooldown, and the single draw costs again: a ticket
        // when the role holds one, else diamonds.
        city.Until(() => city.Screen.Find("TreasureUIPanel/detail/lblCD") != null);
        Assert.StartsWith("00:0", city.Text("TreasureUIPanel/detail/lblCD"));
        Assert.Equal(Bag.CountOf(city.Role, 1901) >= 1 ? "1" : "100", city.Text("TreasureUIPanel/detail/btnOne/lblCost"));
    }

    [Fact]
    public void B_TenDrawPaysDiamondsAndGivesEssence()
    {
        city.Click("TreasureUIPanel/items/item1");
        int diamonds = city.Role.Res.diamond, essence = city.Role.Res.essence;
        city.Click("TreasureUIPanel/detail/btnTen");
        city.Until(() => city.Screen.Find("TreasureRewardPanel/btnAgain") != null);

        Assert.Equal(diamonds - 1800, city.Role.Res.diamond);
        Assert.Equal(essence + 10, city.Role.Res.essence);
        Assert.Equal("x10", city.Text("TreasureRewardPanel/money/lblNum"));
        Assert.Equal(10, city.Screen.Find("TreasureRewardPanel/awardGrid").GetComponentsInChildren<AwardCtrl>().Length);
        city.Click("TreasureRewardPanel/btnOk");
    }

    [Fact]
    public void C_TheLogListsTheAnnouncedDrawsOfTheServer()
    {
        city.Click("TreasureUIPanel/btnClose");
        OpenTreasure();
        // The ten draw's last draw comes from the announced library.
        city.Until(() => city.Screen.Find("TreasureUIPanel/log/list/logItem/lblLog") != null);
        string line = city.Text("TreasureUIPanel/log/list/logItem/lblLog");
        Assert.Matches("^" + city.Role.Info.name + "在寻仙中获得了.*(紫霄真人|玄冥仙子|铁甲卫士|碧水术士)", line);
    }

    [Fact]
    public void D_TheServerRefusesADrawTheRoleCannotPay()
    {
        city.Role.Res.diamond = 500;
        Bag.TakeItem(city.Role, 1901, Bag.CountOf(city.Role, 1901));
        List<long> before = Holdings();
        LotteryCGMessage.CG_Lottery(1, 10);
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("元宝不足", city.Text("UILogPanel/logText"));
        city.Click("UILogPanel/OKBtn");
        Assert.Equal(500, city.Role.Res.diamond);
        Assert.Equal(before, Holdings());
    }

    [Fact]
    public void E_TheTreasureShopSpendsTheEssenceOfTheDraws()
    {
        city.Click("TreasureUIPanel/btnShop");
        city.Until(() => city.Screen.Find("TreasureShop/tab1/ScrollView/shopItemGrid") != null);
        city.Screen.Frames(2);
        UnityEngine.GameObject goods = city.Screen.Find("TreasureShop/tab1/ScrollView/shopItemGrid").GetComponentsInChildren<UIShopItemDetail>().Single(d => d.shopData.id == 603).gameObject;
        Assert.Equal("200", goods.transform.Find("costNum").GetComponent<UILabel>().text);
        int essence = city.Role.Res.essence, heroes = Heroes.Of(city.Role).List.Count, fragments = Heroes.FragmentCount(city.Role, 9000400);
        // A hero bought once for the essence the type-3 draws give, then gone from the list.
        city.Click("shopItemGrid/" + goods.name + "/buyBtn");
        city.Until(() => city.Role.Res.essence == essence - 200);
        city.Until(() => city.Screen.Find("TreasureShop/tab1/ScrollView/shopItemGrid").GetComponentsInChildren<UIShopItemDetail>().All(d => d.shopData.id != 603));
        // The hero, or the fragments that compose it when the role holds it already.
        Assert.True(Heroes.Of(city.Role).List.Skip(heroes).Select(h => (int)h.heroId).SequenceEqual(new[] { 90004 }) || Heroes.Of(city.Role).List.Count == heroes && Heroes.FragmentCount(city.Role, 9000400) == fragments + 20);
        city.Click("TreasureShop/btnClose");
    }
}

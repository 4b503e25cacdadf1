using System.Linq;
using UnityEngine;
using Xunit;

// The table-driven shops (job 19): the gold shop of the total shop, its goods from the PvPshop rows.
public class MallTests : IClassFixture<InCity>
{
    private readonly InCity game;

    public MallTests(InCity game)
    {
        this.game = game;
    }

    private GameObject Goods(int shopId) => game.Screen.Find("tab1/ScrollView/shopItemGrid").GetComponentsInChildren<UIShopItemDetail>().Single(d => d.shopData.id == shopId).gameObject;

    [Fact]
    public void BuyingGoodsPaysTheRowsPriceAndCountsTheLimit()
    {
        game.Click("StoreBtn");
        game.Until(() => game.Screen.Find("tab1/ScrollView/shopItemGrid") != null);
        game.Screen.Frames(2);
        Assert.Equal("10", Goods(302).transform.Find("costNum").GetComponent<UILabel>().text);
        int diamonds = game.Role.Res.diamond;
        long gold = game.Role.Res.gold;

        // A row with a lifetime limit of one: bought once, then sold out, the header's gold risen.
        game.Click("shopItemGrid/" + Goods(302).name + "/buyBtn");
        game.Until(() => game.Screen.Find("shopItemGrid/" + Goods(302).name + "/buyUnableBtn") != null);
        Assert.Equal(diamonds - 10, game.Role.Res.diamond);
        Assert.Equal(gold + 10000, RoleDataCenter.roleInfoData.roleResBean.gold);

        // Bought once more past the client's check: the server refuses with its notice.
        MallCGMessage.CG_Buy_Mall(3, 302, 1);
        game.Until(() => game.Screen.Tree().Contains("The purchase limit is reached."));
        Assert.Equal(diamonds - 10, game.Role.Res.diamond);
    }
}

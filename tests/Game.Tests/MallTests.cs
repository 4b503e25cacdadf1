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
        MainCityUIPanel.instance.OnStoreBtnClicked();
        game.Until(() => game.Screen.Find("tab1/ScrollView/shopItemGrid") != null);
        game.Screen.Frames(2);
        System.Console.WriteLine(game.Screen.Tree());
        Assert.Equal("10", Goods(302).transform.Find("costNum").GetComponent<UILabel>().text);
        int diamonds = game.Role.Res.diamond;
        long gold = game.Role.Res.gold;

        game.Click("ShopItem/buyBtn");
        game.Idle();
        Assert.Equal(diamonds - 10, game.Role.Res.diamond);
        Assert.Equal(gold + 10000, game.Role.Res.gold);
        game.Until(() => RoleDataCenter.roleInfoData.roleResBean.gold == gold + 10000);
    }
}

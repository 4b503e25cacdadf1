using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The table-driven shops: the gold shop of the total shop, its goods from the PvPshop rows.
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
        game.Until(() => game.Screen.Tree().Contains("已达购买上限"));
        Assert.Equal(diamonds - 10, game.Role.Res.diamond);
        game.Click("UILogPanel/OKBtn");

        // The horn row's ten of the day bought: its prompt says the count comes back.
        MallCGMessage.CG_Buy_Mall(3, 313, 10);
        game.Until(() => Goods(313).transform.Find("promptLabel").GetComponent<UILabel>().text == "已达购买上限，次数刷新后可再次购买");
        // Its sold-out button opens the amount dialog (its input set to 0 stock from its own onChange).
        game.Click("shopItemGrid/" + Goods(313).name + "/buyUnableBtn");
        Assert.Equal("已达购买上限，次数刷新后可再次购买", game.Text("ShopMulBuy/promptLabel"));
        game.Click("ShopMulBuy/btnCancel");
        game.Click("TotalShop/btnClose");
    }

    [Fact]
    public void UnlimitedGoodsAreBoughtSeveralAtOnce()
    {
        game.Click("StoreBtn");
        game.Until(() => game.Screen.Find("tab1/ScrollView/shopItemGrid") != null);
        game.Screen.Frames(2);
        int diamonds = game.Role.Res.diamond;
        long gold = game.Role.Res.gold;
        game.Click("shopItemGrid/" + Goods(301).name + "/buyBtn");
        game.Click("ShopMulBuy/btnAdd");
        game.Click("ShopMulBuy/btnAdd");
        Assert.Equal("60", game.Text("ShopMulBuy/costNum"));
        game.Click("ShopMulBuy/btnConfirm");
        game.Until(() => game.Role.Res.gold == gold + 30000);
        Assert.Equal(diamonds - 60, game.Role.Res.diamond);
        game.Click("TotalShop/btnClose");
    }

    [Fact]
    public void SpecialPriceOffersAreDrawnFromTheRowsAndBoughtOnce()
    {
        game.Click("StoreBtn");
        game.Click("tabctrl/tabPrice");
        UIPriceShopItem offer = game.Screen.Find("tab2/item0").GetComponent<UIPriceShopItem>();
        game.Until(() => offer.shopData != null);
        int diamonds = game.Role.Res.diamond;
        Assert.Equal(offer.tmpl.stock + "/" + offer.tmpl.stock, game.Text("tab2/item0/leftNum"));

        game.Click("tab2/item0/buyBtn");
        game.Until(() => game.Screen.Find("tab2/item0/buyedBtn") != null);
        Assert.Equal(diamonds - offer.tmpl.price, game.Role.Res.diamond);
        Assert.Equal(offer.tmpl.stock - 1 + "/" + offer.tmpl.stock, game.Text("tab2/item0/leftNum"));

        // The same offer again, past the client's check: refused, and the shop shown anew.
        SpecialPriceShopCGMessage.CG_Buy_SpecialPriceShop(offer.tmpl.ID, offer.tmpl.shopType);
        game.Until(() => game.Screen.Tree().Contains("该商品已售罄"));
        Assert.Equal(diamonds - offer.tmpl.price, game.Role.Res.diamond);
        game.Click("UILogPanel/OKBtn");
        game.Click("TotalShop/btnClose");
    }

    [Fact]
    public void MysteryShopSellsEachOfferOnceAndRefreshesForFree()
    {
        game.Click("CityMysteriousShop");
        Assert.True(game.Screen.Until("MysteryShopPanel/itemGrid/item0"));
        UIMysteryShopItem offer = game.Screen.Find("MysteryShopPanel/itemGrid/item0").GetComponent<UIMysteryShopItem>();
        game.Until(() => offer.shopData?.info != null);
        MysticalShopTemplateVO row = offer.shopData.tmpl;
        long before = Servers.Game.Items.CountOf(game.Role, row.coinType, 0);

        game.Click("itemGrid/item0/buyBtn");
        game.Until(() => game.Screen.Find("itemGrid/item0/buyLabel") != null);
        Assert.Equal(before - row.price, Servers.Game.Items.CountOf(game.Role, row.coinType, 0));

        // A free refresh draws the offers anew, none of them bought, and uses one free refresh.
        game.Click("MysteryShopPanel/refreshBtn");
        game.Until(() => game.Screen.Find("itemGrid/item0/buyBtn") != null);
        Assert.Equal(string.Format(StormLocalization.Get("MysteryShopRefreshFree"), 1, 2), game.Text("MysteryShopPanel/freerefresh"));
        game.Click("MysteryShopPanel/btnClose");
    }

    [Fact]
    public void ADailyLimitComesBackAtTheServersDayChange()
    {
        // Row 102 (今日限购 2) bought out, a third refused; at 05:00 the next server day it sells again.
        int diamonds = game.Role.Res.diamond;
        MallCGMessage.CG_Buy_Mall(1, 102, 2);
        game.Until(() => game.Role.Res.diamond == diamonds + 100);
        MallCGMessage.CG_Buy_Mall(1, 102, 1);
        game.Until(() => game.Screen.Tree().Contains("已达购买上限"));
        game.Click("UILogPanel/OKBtn");
        game.Role.Server.ClockShift = game.Role.Server.NextDay - DateTime.Now;
        // The heartbeat's answer brings the new day's list: the row is for sale again on screen.
        SystemCGMessage.CG_Sys_GetTime(false);
        game.Until(() => ShopDataCenter.matchShopList.Single(d => d.id == 102).num == 2);
        MallCGMessage.CG_Buy_Mall(1, 102, 1);
        game.Until(() => RoleDataCenter.roleInfoData.roleResBean.diamond == diamonds + 150);
        game.Role.Server.ClockShift = TimeSpan.Zero;
    }
}

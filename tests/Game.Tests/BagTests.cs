using System.Collections.Generic;
using System.Linq;
using Servers.Game;
using Xunit;

// The bag: from the main city's bag button through the item list, using, batch use and
// selling, to what the server gives and what the list shows; then the server's refusals. One game
// serves the class; the tests run in name order, each going on from the bag the one before left.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class BagTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public BagTests(InCity city) => this.city = city;

    private int Held(int itemId) => BagDataCenter.GetItemNumByID(itemId);

    /// <summary>The grid cell of an item: the bag's items show in the order BagDataCenter sorts them.</summary>
    private string Cell(int itemId) => "bagItemGrid/" + BagDataCenter.GetItemsInBag().FindIndex(i => i.itemBagInfo.itemId == itemId);

    private string Limit => BagDataCenter.GetItemsInBag().Count + "/200";

    [Fact]
    public void A_UseAChestThenGoldBagsInABatch()
    {
        int diamonds = city.Role.Res.diamond;
        long gold = city.Role.Res.gold;
        city.Click("MainCityUIPanel(Clone)/bottomGroup/BagBtn");
        Assert.Equal(Limit, city.Text("bagUIpanel(Clone)/gridLimitLabel"));
        // The chest: one held, used at once.
        city.Click(Cell(102));
        Assert.Contains("宝箱", city.Text("itemDetail/nameLable"));
        city.Click("itemDetail/useButton");
        city.Until(() => Held(102) == 0);
        Assert.Equal(diamonds + 50, city.Role.Res.diamond);
        Assert.Equal(25, Held(103));
        Assert.Equal(15, BagDataCenter.GetFragmentDataCountByID(101002));
        Assert.Equal(Limit, city.Text("bagUIpanel(Clone)/gridLimitLabel"));
        Assert.Equal("25", city.Text(Cell(103) + "/icon/lblNumber"));

        // Five gold bags: the batch panel picks three.
        city.Click(Cell(101));
        Assert.Contains("金币袋", city.Text("itemDetail/nameLable"));
        city.Click("itemDetail/useButton");
        city.Click("BagBatchUse(Clone)/addBtn");
        city.Click("BagBatchUse(Clone)/addBtn");
        Assert.Equal("3", city.Text("BagBatchUse(Clone)/numberLabel"));
        city.Click("BagBatchUse(Clone)/confirmBtn");
        city.Until(() => Held(101) == 2);
        Assert.Equal(gold + 30000, city.Role.Res.gold);
        Assert.Equal("2", city.Text(Cell(101) + "/icon/lblNumber"));
    }

    [Fact]
    public void B_SellPartOfAStackForTheRowsGold()
    {
        long gold = city.Role.Res.gold;
        city.Click(Cell(103));
        city.Click("itemDetail/sellButton");
        city.Click("BagMulSell(Clone)/addTenBtn");
        Assert.Equal("550", city.Text("BagMulSell(Clone)/costNum"));
        city.Click("BagMulSell(Clone)/confirmBtn");
        city.Until(() => Held(103) == 14);
        Assert.Equal(gold + 550, city.Role.Res.gold);
        Assert.Equal("14", city.Text(Cell(103) + "/icon/lblNumber"));
    }

    [Fact]
    public void C_AnItemAboveTheRolesLevelIsNotUsed()
    {
        city.Click(Cell(104));
        Assert.Contains("经验药水", city.Text("itemDetail/nameLable"));
        city.Click("itemDetail/useButton");
        city.Until(() => city.Screen.Tree().Contains("noticeST \"[ffffff]35级才能使用[-]\""));
        Assert.Equal(2, Held(104));
    }

    [Fact]
    public void D_FragmentsComposeIntoTheirEquipment()
    {
        ItemBagInfo fragments = BagDataCenter.GetFragmentDataByID(101002).fragmentBagInfo;
        BagInfoCGMessage.CG_Compose_BagInfo(fragments.key);
        city.Until(() => BagDataCenter.GetEquipNumById(1002) == 1);
        Assert.Equal(5, BagDataCenter.GetFragmentDataCountByID(101002));
        Assert.Equal(1, Bag.Of(city.Role).Equips.Count(e => e.equipId == 1002));
    }

    [Fact]
    public void E_TheServerRefusesWhatTheBagDoesNotHold()
    {
        // More than held, nothing to sell, too few fragments: each refusal is the notice of its code.
        var refusals = new (System.Action send, string notice)[]
        {
            (() => BagInfoCGMessage.CG_UseItem_BagInfo(BagDataCenter.GetItemByID(101).itemBagInfo.key, 3), "道具不足"),
            (() => BagInfoCGMessage.CG_BatchSell_BagInfo(new List<SellBagInfo>()), "请选择要出售的物品"),
            (() => BagInfoCGMessage.CG_Compose_BagInfo(BagDataCenter.GetFragmentDataByID(101002).fragmentBagInfo.key), "碎片不足"),
        };
        foreach (var (send, notice) in refusals)
        {
            send();
            city.Until(() => city.Screen.Find("UILogPanel(Clone)") != null);
            Assert.Equal(notice, city.Text("UILogPanel(Clone)/logText"));
            city.Click("UILogPanel(Clone)/OKBtn");
            city.Until(() => city.Screen.Find("UILogPanel(Clone)") == null);
        }
        Assert.Equal(2, Held(101));
        Assert.Equal(5, BagDataCenter.GetFragmentDataCountByID(101002));
    }

    [Fact]
    public void F_WhereAnItemDropsAndTheJumpThere()
    {
        city.Click(Cell(103));
        Assert.Contains("获得途径：轮回炉分解装备、打开宝箱", city.Text("itemDetail/description"));
        // As its callers open it: the item's id and kind, with the count held.
        UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 103, (int)EItemType.NormalItem, true);
        Assert.Equal("14", city.Text("MaterialOriginPanel(Clone)/ownCountObj/materialOwnedCount"));
        Assert.Equal("轮回炉", city.Text("grid/origin0/section"));
        Assert.Equal("背包", city.Text("grid/origin1/section"));
        city.Click("grid/origin0/goToBtn");
        Assert.True(city.Screen.Until("RetrievePanel(Clone)/equipSplit/addBtn"), city.Screen.Tree());
        Assert.Null(city.Screen.Find("MaterialOriginPanel(Clone)"));
    }

    [Fact]
    public void G_AVipGiftBoughtInTheShopTellsWhereItIsSold()
    {
        // The VIP panel's buy opens the shop's gift tab; the VIP0 gift bought there shows in the bag
        // with the way of its obtain row (itemID * 100 + type).
        city.Click("RetrievePanel(Clone)/closeBtn");
        city.Click("bagUIpanel(Clone)/backBtn");
        city.Click("MainCityUIPanel(Clone)/topGroup/VipBtn");
        city.Click("VipPanel(Clone)/buyBtn");
        city.Click("tab3/ScrollView/shopItemGrid/0/buyBtn");
        city.Until(() => Held(3000) == 1);
        city.Click("TotalShop(Clone)/btnClose");
        city.Click("MainCityUIPanel(Clone)/bottomGroup/BagBtn");
        city.Click(Cell(3000));
        Assert.Equal("VIP0可购买：金币和强化石\n获得途径：达到VIP等级后在商城礼包中购买", city.Text("itemDetail/description"));
    }
}

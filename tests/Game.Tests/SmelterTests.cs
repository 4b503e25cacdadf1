using System.Linq;
using Servers.Game;
using Xunit;

// The reincarnation furnace (job 14): from the CityLunHuiFurnase building through the equipment
// break-down and reset tabs, the preview of what comes back, and the server's returns; then its
// refusals. One game serves the class; the tests run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class SmelterTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public SmelterTests(InCity city) => this.city = city;

    [Fact]
    public void A_ResetTheEnhancedWeapon()
    {
        int diamonds = city.Role.Res.diamond;
        long gold = city.Role.Res.gold;
        city.Click("CityLunHuiFurnase");
        city.Click("RetrievePanel(Clone)/tabs/equipRebornTab");
        // The slot's chooser lists the enhanced weapon only.
        city.Click("equipReborn/slot0/add");
        city.Screen.Frames(1);
        Assert.Null(city.Screen.Find("equipReborn/choose/List/grid/1"));
        city.Click("equipReborn/choose/List/grid/0/toggle");
        city.Click("equipReborn/choose/confirmBtn");
        Assert.Equal("Lv.3", city.Text("equipReborn/slot0/enhanceLv"));
        Assert.Equal("40", city.Text("equipReborn/costLabel"));
        city.Click("equipReborn/doBtn");
        // The preview: the gold the three levels cost (EquipMoney rows, 1000 + 2000 + 3000).
        city.Until(() => city.Screen.Find("UIRetrieveResultPanel(Clone)/List/grid/0") != null);
        Assert.Equal("6000", city.Text("UIRetrieveResultPanel(Clone)/List/grid/0/icon/lblNumber"));
        city.Click("UIRetrieveResultPanel(Clone)/confirmBtn");
        city.Until(() => city.Screen.Find("UIRetrieveResultPanel(Clone)") == null);
        Assert.Equal(0, BagDataCenter.GetEquipByKey(8).equipBagInfo.lv);
        Assert.Equal(diamonds - 40, city.Role.Res.diamond);
        Assert.Equal(gold + 6000, city.Role.Res.gold);
    }

    [Fact]
    public void B_BreakDownBothWeapons()
    {
        city.Click("RetrievePanel(Clone)/tabs/equipSplitTab");
        Assert.Equal("20", city.Text("equipSplit/itemLabel"));
        // The chooser of a slot: both weapons ticked.
        city.Click("equipSplit/slot0/add");
        city.Screen.Frames(1);
        foreach (UIChooseEquipItem cell in city.Screen.Find("equipSplit/choose/List/grid").GetComponentsInChildren<UIChooseEquipItem>())
            if (cell.itemInfo.itemId == 1001)
                city.Click("equipSplit/choose/List/grid/" + cell.name + "/toggle");
        city.Click("equipSplit/choose/confirmBtn");
        city.Click("equipSplit/doBtn");
        city.Until(() => city.Screen.Find("UIRetrieveResultPanel(Clone)/List/grid/0/icon/lblName")?.GetComponent<UILabel>().text.Contains("强化石") == true);
        Assert.Null(city.Screen.Find("UIRetrieveResultPanel(Clone)/List/grid/1"));
        // A returned item's tip.
        city.Click("UIRetrieveResultPanel(Clone)/List/grid/0/icon");
        Assert.Contains("强化石", city.Text("ItemDetailTipsPanel(Clone)/bgSprite/nameLable"));
        city.Click("ItemDetailTipsPanel(Clone)");
        city.Until(() => city.Screen.Find("ItemDetailTipsPanel(Clone)") == null);
        Assert.Equal("10", city.Text("UIRetrieveResultPanel(Clone)/List/grid/0/icon/lblNumber"));
        city.Click("UIRetrieveResultPanel(Clone)/confirmBtn");
        city.Until(() => city.Screen.Find("UIRetrieveResultPanel(Clone)") == null);
        Assert.Equal("30", city.Text("equipSplit/itemLabel"));
        Assert.Equal(0, BagDataCenter.GetEquipNumById(1001));
        Assert.DoesNotContain(Bag.Of(city.Role).Equips, e => e.equipId == 1001);
    }

    [Fact]
    public void C_NothingToBreakDownIsAMistakeTheTabShows()
    {
        city.Click("equipSplit/doBtn");
        city.Until(() => city.Screen.Tree().Contains("noticeST \"[ffffff]请先放入装备[-]\""));
    }

    [Fact]
    public void D_TheServerRefusesWhatTheRoleCannotRetrieve()
    {
        // A piece the role lacks (the weapon broken down above), and a reset without the diamonds.
        var gone = new System.Collections.Generic.List<SmelterInfo> { new SmelterInfo { key = 8, itemType = ItemInfo.EQUIP, count = 1 } };
        SmelterCGMessage.CG_Smelter_Decompose((int)ERetrieveItemType.Equip, gone);
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") != null);
        Assert.Equal("Nothing here can go into the furnace.", city.Text("UILogPanel(Clone)/logText"));
        city.Click("UILogPanel(Clone)/OKBtn");
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") == null);

        EquipBagInfo armour = Bag.AddEquip(city.Role, 1002);
        armour.lv = 2;
        city.Role.Res.diamond = 10;
        var reset = new System.Collections.Generic.List<SmelterInfo> { new SmelterInfo { key = armour.key, itemType = ItemInfo.EQUIP, count = 1 } };
        SmelterCGMessage.CG_Smelter_Recover((int)ERetrieveItemType.Equip, reset);
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") != null);
        Assert.Equal("Not enough diamonds.", city.Text("UILogPanel(Clone)/logText"));
        Assert.Equal(2, armour.lv);
        Assert.Equal(10, city.Role.Res.diamond);
    }
}

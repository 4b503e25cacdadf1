using System.Linq;
using Servers.Game;
using Xunit;

// Equipment enhance and refine (job 8): from the EquipOrnamentBtn's EquipmentBtn through the
// equipment list to the enhance page, once and five at a time, paid in gold by the EquipMoney rows;
// then its refusals. One game serves the class; the tests run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class EquipTests : IClassFixture<InCity>
{
    private const string Page = "EquipEnhanceAndRefiningPanel(Clone)/EnhancePage/";
    private readonly InCity city;

    public EquipTests(InCity city) => this.city = city;

    private EquipBagInfo Sword => Bag.Of(city.Role).Equips.First(e => e.equipId == 2011);

    private string Notice()
    {
        string text = city.Text("UILogPanel(Clone)/logText");
        city.Click("UILogPanel(Clone)/OKBtn");
        return text;
    }

    [Fact]
    public void A_EnhancesOnceFromTheList()
    {
        long gold = city.Role.Res.gold;
        city.Click("EquipOrnamentBtn");
        city.Screen.Frames(1);
        city.Click("EquipmentBtn");
        // The list sorts the grade-3 sword first.
        Assert.Contains("青钢剑", city.Text("EquipListPanel(Clone)/EquipList/grid/0/lblName"));
        city.Click("EquipListPanel(Clone)/EquipList/grid/0/objStrengthenBtn");
        Assert.Equal("1500", city.Text(Page + "lblconsume"));
        city.Click(Page + "btnQiangHua");
        city.Until(() => city.Text(Page + "lblEnhanceLev") == "Lv.1");
        Assert.Equal("88", city.Text(Page + "property1num"));
        Assert.Equal("3000", city.Text(Page + "lblconsume"));
        Assert.Equal(1, Sword.lv);
        Assert.Equal(gold - 1500, city.Role.Res.gold);
    }

    [Fact]
    public void B_EnhancesFiveLevelsAtOnce()
    {
        long gold = city.Role.Res.gold;
        city.Click(Page + "btnQiangHua5Times");
        city.Until(() => city.Text(Page + "lblEnhanceLev") == "Lv.6");
        Assert.Equal("6 / 60", city.Text(Page + "lblbasicLevel"));
        Assert.Equal(gold - (3000 + 4500 + 6000 + 7500 + 9000), city.Role.Res.gold);
        Assert.Equal(gold - (3000 + 4500 + 6000 + 7500 + 9000), RoleDataCenter.roleInfoData.roleResBean.gold);
    }

    [Fact]
    public void C_RefusesWithTooLittleGold()
    {
        long gold = city.Role.Res.gold;
        city.Role.Res.gold = 100;
        city.Click(Page + "btnQiangHua");
        Assert.Equal("Not enough gold to enhance.", Notice());
        Assert.Equal(6, Sword.lv);
        Assert.Equal(100, city.Role.Res.gold);
        city.Role.Res.gold = gold;
    }

    [Fact]
    public void D_StopsAtTheLastLevelTheRowsPrice()
    {
        city.Click(Page + "btnQiangHua5Times");
        city.Until(() => city.Text(Page + "lblEnhanceLev") == "Lv.10");
        city.Click(Page + "btnQiangHua");
        Assert.Equal("This equipment is at its level cap.", Notice());
        Assert.Equal(10, Sword.lv);
        city.Click("EquipEnhanceAndRefiningPanel(Clone)/_CloseBtn");
        city.Click("EquipListPanel(Clone)/_CloseBtn");
    }
}

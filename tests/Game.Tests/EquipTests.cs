using System.Linq;
using Servers.Game;
using Xunit;

// Equipment enhance and refine: from the EquipOrnamentBtn's EquipmentBtn through the
// equipment list to the enhance page, once and five at a time, paid in gold by the EquipMoney rows,
// and to the refine page: a reroll paid in refine stones, kept, and a tier up; then their refusals. One game serves the class; the tests run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class EquipTests : IClassFixture<InCity>
{
    private const string Page = "EquipEnhanceAndRefiningPanel(Clone)/EnhancePage/";
    private const string Refine = "EquipEnhanceAndRefiningPanel(Clone)/RefinePage/";
    private readonly InCity city;

    public EquipTests(InCity city) => this.city = city;

    private EquipBagInfo Sword => Bag.Of(city.Role).Equips.First(e => e.equipId == 2011);

    private string Notice()
    {
        string text = city.Text("UILogPanel(Clone)/logText");
        city.Click("UILogPanel(Clone)/OKBtn");
        return text;
    }

    /// <summary>Rerolls with stones until a stat rises (a draw may change none), and returns how many rerolls it took.</summary>
    private int Reroll()
    {
        int rerolls = 0;
        do
        {
            int times = Equip.Of(city.Role).Drawn.TryGetValue(Sword.key, out EquipCurSuccinct last) ? last.succinctTimes : 0;
            city.Click(Refine + "objRefineAtt/objectRefineBtn/btnRefine");
            // The client's copy, not the server's: the server counts the reroll before its reply reaches the panel.
            city.Until(() => BagDataCenter.GetEquipRefineInfoByKey(Sword.key)?.equipCurSuccinct?.succinctTimes > times);
            city.Idle();
            city.Screen.Frames(1);
            rerolls++;
        }
        while (city.Screen.Find(Refine + "objRefineAtt/objectRefineBtn/btnSaveRefineAtt") == null);
        return rerolls;
    }

    [Fact]
    public void A_EnhancesOnceFromTheList()
    {
        // The day's sign-in calendar opens over the city once its data is in.
        city.Click("SignInPanel/btnClose");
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
        Assert.Equal("金币不足，无法强化", Notice());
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
        Assert.Equal("装备已达强化上限", Notice());
        Assert.Equal(10, Sword.lv);
        city.Click("EquipEnhanceAndRefiningPanel(Clone)/_CloseBtn");
        city.Click("EquipListPanel(Clone)/_CloseBtn");
    }

    [Fact]
    public void E_RerollsAndKeepsTheRefineStats()
    {
        // The equipment group stays unfolded from the first test.
        city.Click("EquipmentBtn");
        city.Click("EquipListPanel(Clone)/EquipList/grid/0/objRefineBtn");
        Assert.Equal("20", city.Text(Refine + "objRefineAtt/lblOwnRefineStoneNum"));
        Assert.Equal("0/400", city.Text(Refine + "atts/att1/lblValue"));
        int stones = 20 - 2 * Reroll();
        city.Until(() => city.Text(Refine + "objRefineAtt/lblOwnRefineStoneNum") == stones.ToString());
        // A stone reroll changes each stat by a tenth of its limit at most, and none below 0.
        int added = Equip.Of(city.Role).Drawn[Sword.key].value2;
        Assert.InRange(added, 0, 40);
        Assert.Equal("+" + added, city.Text(Refine + "atts/att1/lblAddValue"));
        Assert.Equal(stones, Bag.CountOf(city.Role, Equip.StoneId));
        city.Click(Refine + "objRefineAtt/objectRefineBtn/btnSaveRefineAtt");
        city.Until(() => city.Text(Refine + "atts/att1/lblValue") == added + "/400");
        Assert.Equal(added, Equip.Of(city.Role).Kept[Sword.key].curValue2);
    }

    [Fact]
    public void F_RefusesARerollWithoutStonesAndAKeepWithoutOne()
    {
        ItemBagInfo stones = Bag.Of(city.Role).Items.First(i => i.itemId == Equip.StoneId);
        int before = stones.count;
        stones.count = 1;
        city.Click(Refine + "objRefineAtt/objectRefineBtn/btnRefine");
        Assert.Equal("精炼材料不足", Notice());
        Assert.Equal(1, stones.count);
        stones.count = before;
        Assert.Equal(Equip.NothingToKeep, Equip.Keep(city.Role, Sword.key));
    }

    [Fact]
    public void F1_ARerollLeavesAStatAtItsLimit()
    {
        // The attack kept at its limit (40) shows MAX: rerolls draw no change for it, and a kept one leaves it there.
        Bag.AddItem(city.Role, Equip.StoneId, 20);
        EquipFinishSuccinct kept = Equip.Of(city.Role).Kept[Sword.key];
        Reroll();
        Equip.Of(city.Role).Drawn[Sword.key].value1 = 40 - kept.curValue1;
        city.Click(Refine + "objRefineAtt/objectRefineBtn/btnSaveRefineAtt");
        city.Until(() => city.Text(Refine + "atts/att0/lblValue") == "40/40");
        for (int i = 0; i < 3; i++)
        {
            Reroll();
            Assert.Equal(0, Equip.Of(city.Role).Drawn[Sword.key].value1);
            Assert.Equal("MAX", city.Text(Refine + "atts/att0/lblAddValue"));
            city.Click(Refine + "objRefineAtt/objectRefineBtn/btnSaveRefineAtt");
            city.Until(() => city.Screen.Find(Refine + "objRefineAtt/objectRefineBtn/btnSaveRefineAtt") == null);
            Assert.Equal(40, kept.curValue1);
            Assert.Equal("40/40", city.Text(Refine + "atts/att0/lblValue"));
        }
    }

    [Fact]
    public void G_FullStatsRiseATier()
    {
        long gold = city.Role.Res.gold;
        Reroll();
        // The kept stats short of their limits (40, 400, 30, 30) fill them on keeping.
        Assert.Equal(Equip.NoRefine, Equip.Promote(city.Role, Sword.key));
        EquipFinishSuccinct kept = Equip.Of(city.Role).Kept[Sword.key];
        EquipCurSuccinct drawn = Equip.Of(city.Role).Drawn[Sword.key];
        (drawn.value1, drawn.value2, drawn.value3, drawn.value4) = (40 - kept.curValue1, 400 - kept.curValue2, 30 - kept.curValue3, 30 - kept.curValue4);
        city.Click(Refine + "objRefineAtt/objectRefineBtn/btnSaveRefineAtt");
        Assert.Equal("[00ff00]" + RoleDataCenter.roleInfoData.roleResBean.gold + "[-]/20000", city.Text(Refine + "objRefineUpLevel/objConsumeMaterial1/upConsumeMaterialNum1"));
        city.Click(Refine + "objRefineUpLevel/upLevelBtn");
        Assert.Equal("1", city.Text(Refine + "refineSuccessDlg/upToEquipStar"));
        Assert.Equal("5%", city.Text(Refine + "refineSuccessDlg/lblNext"));
        city.Click(Refine + "refineSuccessDlg");
        // Tier 1's limits are half as high again (Succinctslimit row 1).
        Assert.Equal("400/600", city.Text(Refine + "atts/att1/lblValue"));
        Assert.Equal("1", city.Text(Refine + "lblStarLev"));
        Assert.Equal(1, Equip.Of(city.Role).Kept[Sword.key].grade);
        Assert.Equal(gold - 20000, city.Role.Res.gold);
        city.Click("EquipEnhanceAndRefiningPanel(Clone)/_CloseBtn");
        city.Click("EquipListPanel(Clone)/_CloseBtn");
    }

    [Fact]
    public void H_ShowsAPiecesDetailAndOpensItsRefinePage()
    {
        const string Detail = "EquipDetailPanel(Clone)/";
        city.Click("EquipmentBtn");
        city.Click("EquipListPanel(Clone)/EquipList/grid/0/awardctrl");
        Assert.Equal("[00def2]青钢剑[-]", city.Text(Detail + "nameLabel"));
        Assert.Equal("Lv." + Sword.lv, city.Text(Detail + "lvLabel"));
        Assert.Equal("1", city.Text(Detail + "starlLabel"));
        // The tier's kept stats on top of the base: attack, then the refine rows' four stats.
        Assert.Equal("攻击:", city.Text(Detail + "property1"));
        Assert.Equal("生命:", city.Text(Detail + "refineGroup/att1/lblAtt"));
        city.Click(Detail + "refineBtn");
        Assert.Equal("400/600", city.Text(Refine + "atts/att1/lblValue"));
        city.Click("EquipEnhanceAndRefiningPanel(Clone)/_CloseBtn");
        // A green piece has no refine page: its detail shows no refine button.
        city.Click("EquipListPanel(Clone)/EquipList/grid/1/awardctrl");
        Assert.Equal("[0eed00]青铜剑[-]", city.Text(Detail + "nameLabel"));
        Assert.Null(city.Screen.Find(Detail + "refineBtn"));
        city.Click(Detail + "_CloseBtn");
        city.Click("EquipListPanel(Clone)/_CloseBtn");
    }
}

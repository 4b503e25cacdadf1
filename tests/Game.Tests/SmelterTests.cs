/*
 * Drives the reincarnation furnace from its building through the equipment reset and break-down
 * tabs, the hero break-down and rebirth tabs and the ornament reset tab. Each preview is checked
 * against the role's resources and bags afterwards, and refused requests are then sent straight to
 * the server. The tests share one InCity in name order, so each leans on what earlier ones left.
 * The weapon reset in A is broken down in B, and the log panel D leaves open is closed by E.
 * Changes made on the server's side reach the client through Flush.
 */
using System.Collections.Generic;
using System.Linq;
using Servers.Game;
using UnityEngine;
using Xunit;

// The reincarnation furnace: from the CityLunHuiFurnase building through the equipment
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
        // Taken before the reset, for the exact cost and return checked at the end.
        int diamonds = city.Role.Res.diamond;
        long gold = city.Role.Res.gold;
        // The furnace shows its model on its own background (BgType.MainCity): no error is logged on the way.
        var errors = new List<string>();
        // Only errors and exceptions are kept. The handler is hooked before the building tap, so
        // the furnace's opening is covered, and unhooked just before the empty check.
        Application.LogCallback onLog = (condition, stackTrace, type) =>
        {
            if (type == LogType.Error || type == LogType.Exception)
                errors.Add(condition);
        };
        Application.logMessageReceived += onLog;
        city.Click("CityLunHuiFurnase");
        city.Click("RetrievePanel(Clone)/tabs/equipRebornTab");
        // The slot's chooser lists the enhanced weapon only.
        city.Click("equipReborn/slot0/add");
        // One frame so the chooser's grid cells exist before checking there is no second one.
        city.Screen.Frames(1);
        Assert.Null(city.Screen.Find("equipReborn/choose/List/grid/1"));
        city.Click("equipReborn/choose/List/grid/0/toggle");
        city.Click("equipReborn/choose/confirmBtn");
        Assert.Equal("Lv.3", city.Text("equipReborn/slot0/enhanceLv"));
        // This 40 is the cost the diamond check below expects to be taken.
        Assert.Equal("40", city.Text("equipReborn/costLabel"));
        city.Click("equipReborn/doBtn");
        // The preview: the gold the three levels cost (EquipMoney rows, 1000 + 2000 + 3000).
        city.Until(() => city.Screen.Find("UIRetrieveResultPanel(Clone)/List/grid/0") != null);
        Assert.Equal("6000", city.Text("UIRetrieveResultPanel(Clone)/List/grid/0/icon/lblNumber"));
        city.Click("UIRetrieveResultPanel(Clone)/confirmBtn");
        city.Until(() => city.Screen.Find("UIRetrieveResultPanel(Clone)") == null);
        // Key 8 is the weapon chosen above; its level drops from 3 to 0.
        Assert.Equal(0, BagDataCenter.GetEquipByKey(8).equipBagInfo.lv);
        Assert.Equal(diamonds - 40, city.Role.Res.diamond);
        Assert.Equal(gold + 6000, city.Role.Res.gold);
        Application.logMessageReceived -= onLog;
        Assert.Empty(errors);
    }

    [Fact]
    public void A_ResetTheEnhancedWeaponLeavesItsSlotEmpty()
    {
        // The tab opens again after the reset, its slot empty: no level of the weapon is left on it.
        city.Until(() => city.Screen.Find("equipReborn/slot0/add") != null);
        Assert.Null(city.Screen.Find("equipReborn/slot0/enhanceLv"));
        Assert.Null(city.Screen.Find("equipReborn/slot0/refineLv"));
    }

    [Fact]
    public void B_BreakDownBothWeapons()
    {
        city.Click("RetrievePanel(Clone)/tabs/equipSplitTab");
        // The label reads 20 here and 30 after the break-down: it rises by the 10 stones the
        // preview shows.
        Assert.Equal("20", city.Text("equipSplit/itemLabel"));
        // The chooser of a slot: both weapons ticked.
        city.Click("equipSplit/slot0/add");
        city.Screen.Frames(1);
        // Every cell holding item 1001 is ticked, whatever order the grid lists them in.
        foreach (UIChooseEquipItem cell in city.Screen.Find("equipSplit/choose/List/grid").GetComponentsInChildren<UIChooseEquipItem>())
            if (cell.itemInfo.itemId == 1001)
                city.Click("equipSplit/choose/List/grid/" + cell.name + "/toggle");
        city.Click("equipSplit/choose/confirmBtn");
        city.Click("equipSplit/doBtn");
        // The ?. and == true keep the wait false while the result cell or its label is not built
        // yet.
        city.Until(() => city.Screen.Find("UIRetrieveResultPanel(Clone)/List/grid/0/icon/lblName")?.GetComponent<UILabel>().text.Contains("强化石") == true);
        // No second cell: both weapons come back as a single stack.
        Assert.Null(city.Screen.Find("UIRetrieveResultPanel(Clone)/List/grid/1"));
        // A returned item's tip.
        city.Click("UIRetrieveResultPanel(Clone)/List/grid/0/icon");
        Assert.Contains("强化石", city.Text("ItemDetailTipsPanel(Clone)/bgSprite/nameLable"));
        // A tap on the tip closes it; the count is read once it is gone.
        city.Click("ItemDetailTipsPanel(Clone)");
        city.Until(() => city.Screen.Find("ItemDetailTipsPanel(Clone)") == null);
        Assert.Equal("10", city.Text("UIRetrieveResultPanel(Clone)/List/grid/0/icon/lblNumber"));
        city.Click("UIRetrieveResultPanel(Clone)/confirmBtn");
        city.Until(() => city.Screen.Find("UIRetrieveResultPanel(Clone)") == null);
        Assert.Equal("30", city.Text("equipSplit/itemLabel"));
        // Both the client's bag and the server's Bag must be free of item 1001.
        Assert.Equal(0, BagDataCenter.GetEquipNumById(1001));
        Assert.DoesNotContain(Bag.Of(city.Role).Equips, e => e.equipId == 1001);
    }

    [Fact]
    public void C_NothingToBreakDownIsAMistakeTheTabShows()
    {
        city.Click("equipSplit/doBtn");
        // The escaped quotes match the notice label's name and coloured text as the tree dump
        // prints them.
        city.Until(() => city.Screen.Tree().Contains("noticeST \"[ffffff]请先放入装备[-]\""));
    }

    [Fact]
    public void D_TheServerRefusesWhatTheRoleCannotRetrieve()
    {
        // A piece the role lacks (the weapon broken down above), and a reset without the diamonds.
        var gone = new System.Collections.Generic.List<SmelterInfo> { new SmelterInfo { key = 8, itemType = ItemInfo.EQUIP, count = 1 } };
        SmelterCGMessage.CG_Smelter_Decompose((int)ERetrieveItemType.Equip, gone);
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") != null);
        Assert.Equal("没有可以放入轮回炉的物品", city.Text("UILogPanel(Clone)/logText"));
        city.Click("UILogPanel(Clone)/OKBtn");
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") == null);

        // Armour added on the server's side at level 2, and diamonds set to 10 so the reset cannot
        // be paid. Level and diamonds stay unchanged after the refusal.
        EquipBagInfo armour = Bag.AddEquip(city.Role, 1002);
        armour.lv = 2;
        city.Role.Res.diamond = 10;
        var reset = new System.Collections.Generic.List<SmelterInfo> { new SmelterInfo { key = armour.key, itemType = ItemInfo.EQUIP, count = 1 } };
        SmelterCGMessage.CG_Smelter_Recover((int)ERetrieveItemType.Equip, reset);
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") != null);
        Assert.Equal("元宝不足", city.Text("UILogPanel(Clone)/logText"));
        Assert.Equal(2, armour.lv);
        // The refusal's log panel is left open; E closes it first.
        Assert.Equal(10, city.Role.Res.diamond);
    }

    /// <summary>Sends the server's pushes of a change a test made on its side to the client, with a heartbeat.</summary>
    private void Flush(System.Func<bool> arrived)
    {
        // Zeroing the heartbeat time sends a heartbeat at once, and its reply carries the queued
        // pushes. Until then waits for the caller's predicate.
        NetService.sendHeartbeatTime = 0;
        city.Until(arrived);
    }

    [Fact]
    public void E_BreakDownARecruitedHero()
    {
        // Closes the log panel D left open.
        city.Click("UILogPanel(Clone)/OKBtn");
        HeroAttributeBean hero = Heroes.Add(city.Role, 90003);
        hero.lv = 3;
        hero.exp = 50;
        Heroes.Push(city.Role, hero);
        // The wait holds until the client's copy of the hero shows level 3.
        Flush(() => HeroDataCenter.GetHeroData().Any(h => h.heroServerData.key == hero.key && h.heroServerData.lv == 3));
        city.Click("RetrievePanel(Clone)/tabs/heroSplitTab");
        // Nothing chosen: the tab's own notice.
        city.Click("heroSplit/doBtn");
        city.Until(() => city.Screen.Tree().Contains("请先放入武将"));
        // 1000 souls now. After the confirm, the label must reach 1030, the preview's 30 added.
        Assert.Equal("1000", city.Text("heroSplit/herosoulLabel"));
        // The start heroes are kept from the furnace; the recruited one fills the first slot.
        city.Click("heroSplit/addBtn");
        Assert.Contains("碧水术士", city.Text("heroSplit/slot0/icon/lblName"));
        city.Click("heroSplit/doBtn");
        // Its grade's 30 hero souls, and its levels' exp (100 + 200 + 50) to the exp pool.
        city.Until(() => city.Screen.Find("UIRetrieveResultPanel(Clone)/List/grid/1/icon/lblNumber")?.GetComponent<UILabel>().text == "350");
        Assert.Equal("30", city.Text("UIRetrieveResultPanel(Clone)/List/grid/0/icon/lblNumber"));
        Assert.Equal("350", city.Text("UIRetrieveResultPanel(Clone)/List/grid/1/icon/lblNumber"));
        // Read before the confirm, so the check below sees the 350 arrive with it.
        long pool = city.Role.Res.expPool;
        city.Click("UIRetrieveResultPanel(Clone)/confirmBtn");
        city.Until(() => city.Text("heroSplit/herosoulLabel") == "1030");
        Assert.DoesNotContain(HeroDataCenter.GetHeroData(), h => h.heroServerData.key == hero.key);
        Assert.Null(Heroes.Get(city.Role, hero.key));
        Assert.Equal(pool + 350, city.Role.Res.expPool);
    }

    [Fact]
    public void F_RebornALevelledHero()
    {
        HeroAttributeBean hero = Heroes.Add(city.Role, 90004);
        hero.lv = 4;
        Heroes.Push(city.Role, hero);
        // The chained assignment sets the server's diamonds to 1000 and keeps the same number
        // here. PushRes sends it so the tab's cost check sees it.
        int diamonds = city.Role.Res.diamond = 1000;
        city.Role.PushRes();
        Flush(() => HeroDataCenter.GetHeroData().Any(h => h.heroServerData.key == hero.key && h.heroServerData.lv == 4));
        city.Click("RetrievePanel(Clone)/tabs/heroRebornTab");
        city.Click("heroReborn/addBtn");
        Assert.Contains("铁甲卫士", city.Text("heroReborn/slot0/icon/lblName"));
        // The 150 shown is what the diamond check below expects to be taken.
        Assert.Equal("150", city.Text("heroReborn/costNum"));
        city.Click("heroReborn/doBtn");
        city.Until(() => city.Screen.Find("UIRetrieveResultPanel(Clone)/List/grid/0/icon/lblNumber")?.GetComponent<UILabel>().text == "600");
        city.Click("UIRetrieveResultPanel(Clone)/confirmBtn");
        // Rebirth is done once the client's copy is back at level 1.
        city.Until(() => HeroDataCenter.GetHeroData().Any(h => h.heroServerData.key == hero.key && h.heroServerData.lv == 1));
        Assert.Equal(diamonds - 150, city.Role.Res.diamond);
        // Nothing is left to reset.
        city.Click("heroReborn/addBtn");
        city.Until(() => city.Screen.Tree().Contains("没有培养过的武将"));
        city.Click("UILogPanel(Clone)/OKBtn");
    }

    [Fact]
    public void F_RebornALevelledHeroTickedAndUntickedIsNotTaken()
    {
        // A second hero 90004 at level 4, since the one from the test before is now level 1.
        HeroAttributeBean hero = Heroes.Add(city.Role, 90004);
        hero.lv = 4;
        Heroes.Push(city.Role, hero);
        Flush(() => HeroDataCenter.GetHeroData().Any(h => h.heroServerData.key == hero.key && h.heroServerData.lv == 4));
        // The slot's chooser: the hero ticked, then unticked again, and the choice confirmed.
        city.Click("heroReborn/slot0/add");
        city.Screen.Frames(1);
        // Single picks the cell by key and throws unless exactly one cell matches.
        UIChooseHeroItem cell = city.Screen.Find("heroReborn/choose/List/grid").GetComponentsInChildren<UIChooseHeroItem>().Single(i => i.itemInfo.key == hero.key);
        // Two taps: the first ticks the hero, the second unticks it.
        city.Click("heroReborn/choose/List/grid/" + cell.name + "/toggle");
        city.Click("heroReborn/choose/List/grid/" + cell.name + "/toggle");
        city.Click("heroReborn/choose/confirmBtn");
        // With nothing ticked, the confirm leaves the slot's add button and a cost of 0.
        Assert.NotNull(city.Screen.Find("heroReborn/slot0/add"));
        Assert.Equal("0", city.Text("heroReborn/costNum"));
    }

    [Fact]
    public void G_ResetTheRefinedBlade()
    {
        // The first ornament with item 101 on the server is raised to level 2, 50 exp and refine
        // 1, then pushed as a modify.
        OrnamentsInfo blade = Ornament.Of(city.Role).List.First(o => o.itemId == 101);
        blade.lv = 2;
        blade.exp = 50;
        blade.refinelv = 1;
        Ornament.Push(city.Role, Ornament.UpdateModify, blade);
        Flush(() => OrnamentDataCenter.GetShiPingByKey(blade.key).OrnamentBagInfo.refinelv == 1);
        int diamonds = city.Role.Res.diamond;
        long gold = city.Role.Res.gold;
        city.Click("RetrievePanel(Clone)/tabs/ornamentRebornTab");
        city.Click("ornamentReborn/addBtn");
        Assert.Equal("Lv.2", city.Text("ornamentReborn/slot0/enhanceLv"));
        Assert.Equal("60", city.Text("ornamentReborn/costLabel"));
        city.Click("ornamentReborn/doBtn");
        // The fed exp (250 for two levels + 50) as three exp ornaments and its gold, the refine's gold, potion and copy.
        city.Until(() => city.Screen.Find("UIRetrieveResultPanel(Clone)/List/grid/0/icon/lblNumber")?.GetComponent<UILabel>().text == "1300");
        // Indices 0 to 3 are mapped to their labels and compared as a sequence, so the order of
        // the cells counts.
        Assert.Equal(new[] { "1300", "3", "1", "1" }, Enumerable.Range(0, 4).Select(i => city.Text("UIRetrieveResultPanel(Clone)/List/grid/" + i + "/icon/lblNumber")));
        city.Click("UIRetrieveResultPanel(Clone)/confirmBtn");
        city.Until(() => OrnamentDataCenter.GetShiPingByKey(blade.key).OrnamentBagInfo.lv == 0);
        // The server's own object, so the reset is read straight from it.
        Assert.Equal((0, 0, 0), (blade.lv, blade.exp, blade.refinelv));
        Assert.Equal(diamonds - 60, city.Role.Res.diamond);
        Assert.Equal(gold + 1300, city.Role.Res.gold);
        // Counts of item 107 and item 101 in the server's ornament list after the returns.
        Assert.Equal(6, Ornament.Of(city.Role).List.Count(o => o.itemId == 107));
        Assert.Equal(3, Ornament.Of(city.Role).List.Count(o => o.itemId == 101));
    }

    [Fact]
    public void H_TheServerRefusesHeroesItKeepsOrNothingToReset()
    {
        // A start hero, whose row keeps it from the furnace, and a reset of one at level 1.
        HeroAttributeBean kept = Heroes.Of(city.Role).List.First(h => h.heroId == 103);
        var split = new System.Collections.Generic.List<SmelterInfo> { new SmelterInfo { key = kept.key, itemType = ItemInfo.HERO, count = 1 } };
        SmelterCGMessage.CG_Smelter_Decompose((int)ERetrieveItemType.Hero, split);
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") != null);
        Assert.Equal("没有可以放入轮回炉的物品", city.Text("UILogPanel(Clone)/logText"));
        city.Click("UILogPanel(Clone)/OKBtn");
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") == null);
        // The refusal leaves the hero in place.
        Assert.NotNull(Heroes.Get(city.Role, kept.key));
        // Level 1 and trait 0 leave nothing to reset, and the same split list is reused for
        // Recover.
        kept.lv = 1;
        kept.traitLv = 0;
        SmelterCGMessage.CG_Smelter_Recover((int)ERetrieveItemType.Hero, split);
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") != null);
        Assert.Equal("没有可以放入轮回炉的物品", city.Text("UILogPanel(Clone)/logText"));
        city.Click("UILogPanel(Clone)/OKBtn");
    }

    [Fact]
    public void I_BreakDownHeroFragments()
    {
        // Fragments break down as the tab's help says: their grade's fragmentResolve hero souls a piece (grade 4: 4).
        Heroes.AddFragment(city.Role, 9000500, 10);
        Flush(() => HeroDataCenter.GetHeroDebrisData().Any(d => d.heroDebrisServerData.heroFragmentId == 9000500));
        int souls = city.Role.Res.herosoul;
        city.Click("RetrievePanel(Clone)/tabs/heroSplitTab");
        city.Click("heroSplit/slot0/add");
        // The chooser's fragment tab, where fragments are listed apart from heroes.
        city.Click("heroSplit/choose/tabCtrl/tabFragment");
        // A cell takes taps from its first frame on (its toggle starts then).
        city.Screen.Frames(1);
        UIChooseHeroItem item = city.Screen.Find("heroSplit/choose/fragmentContent").GetComponentsInChildren<UIChooseHeroItem>().Single(i => i.itemInfo.itemId == 9000500);
        // The fragment's cell shows no formation label.
        Assert.False(item.formationInfoLabel.gameObject.activeInHierarchy);
        city.Click("fragmentContent/List/grid/" + item.name + "/toggle");
        city.Click("heroSplit/choose/confirmBtn");
        city.Click("heroSplit/doBtn");
        city.Until(() => city.Screen.Find("UIRetrieveResultPanel(Clone)/List/grid/0/icon/lblNumber")?.GetComponent<UILabel>().text == "40");
        city.Click("UIRetrieveResultPanel(Clone)/confirmBtn");
        // The souls label must reach the starting count plus the 40 from the preview.
        city.Until(() => city.Text("heroSplit/herosoulLabel") == (souls + 40).ToString());
        // The server's fragment count is back to 0.
        Assert.Equal(0, Heroes.FragmentCount(city.Role, 9000500));
    }
}

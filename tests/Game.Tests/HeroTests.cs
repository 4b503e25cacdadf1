using System.Collections.Generic;
using System.Linq;
using Servers.Game;
using Xunit;

// The heroes: the roster and a hero's pages, levelling and trait advance, fragments
// and compose, and the gear slots, from the main city's hero button. The tests share one game and
// run in name order: the first hero is levelled to the role's level, then advanced.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class HeroTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public HeroTests(InCity city)
    {
        this.city = city;
    }

    private HeroAttributeBean FirstHero => Heroes.Get(city.Role, HeroDataCenter.GetHeroDataByIndex(0).heroServerData.key);

    /// <summary>The hero panel from the HUD, then the first hero's page of that tab.</summary>
    private void OpenFirstHero(string tab)
    {
        if (city.Screen.Find("HeroInfoPanel(Clone)") == null)
        {
            if (city.Screen.Find("HeroPanel(Clone)") == null)
                city.Click("bottomGroup/HeroBtn");
            city.Click("tabHeroes");
            city.Click("heroListGrid/0");
        }
        city.Click(tab);
    }

    /// <summary>The error notice the client shows for a refusal, closed.</summary>
    private string Notice()
    {
        string text = city.Text("UILogPanel(Clone)/logText");
        city.Click("UILogPanel(Clone)/OKBtn");
        return text;
    }

    [Fact]
    public void A1_LevelsAHeroWithExpItems()
    {
        int ginseng = Bag.CountOf(city.Role, 8);
        OpenFirstHero("tabStrengthen");
        Assert.Equal("Lv.1", city.Text("strengthenPage/labelLevel"));
        city.Click("expCtrlArray0");
        city.Until(() => city.Text("strengthenPage/labelLevel") == "Lv.2");
        Assert.Equal("0/200", city.Text("strengthenPage/labelExp"));
        Assert.Equal(ginseng - 1, Bag.CountOf(city.Role, 8));
        Assert.Equal(2, (int)FirstHero.lv);
        Assert.True(FirstHero.attack > 120);
    }

    [Fact]
    public void A2_LevelsStopAtTheRoleLevel()
    {
        OpenFirstHero("tabStrengthen");
        // Each tap of the exp pool fills the bar: one level a tap.
        for (int lv = 2; lv < 30; lv++)
        {
            city.Click("expCtrlArray3");
            city.Until(() => city.Text("strengthenPage/labelLevel") == "Lv." + (lv + 1));
        }
        Assert.Equal("Lv.30", city.Text("strengthenPage/labelLevel"));
        Assert.Equal(30, (int)FirstHero.lv);
        long pool = city.Role.Res.expPool;
        // The client keeps the pool for a hero at the cap; the server refuses it too.
        city.Click("expCtrlArray3");
        city.Screen.Frames(10);
        Assert.Equal(pool, city.Role.Res.expPool);
        HeronewCGMessage.CG_LevelUp_HeroInfo(FirstHero.key, new List<LevelUpItemBean> { new LevelUpItemBean { type = 3, itemCount = 10 } });
        Assert.Equal("英雄等级不能超过主角等级", Notice());
        Assert.Equal(pool, city.Role.Res.expPool);
        Assert.Equal(30, (int)FirstHero.lv);
    }

    [Fact]
    public void A3_AdvancesATraitWithFragmentsAndGold()
    {
        long gold = city.Role.Res.gold;
        OpenFirstHero("tabUpgrade");
        city.Click("upgradeBtn");
        city.Until(() => FirstHero.traitLv == 1 && city.Text("upgradePage/lableHp") == FirstHero.hp.ToString());
        Assert.Equal(10, Heroes.FragmentCount(city.Role, 10100));
        Assert.Equal(gold - 1000, city.Role.Res.gold);
        // The next star asks for 20 fragments: 10 are held.
        HeronewCGMessage.CG_UpTrait_HeroInfo(FirstHero.key);
        Assert.Equal("升阶材料不足", Notice());
        Assert.Equal(1, (int)FirstHero.traitLv);
    }

    [Fact]
    public void B1_ComposesAHeroFromItsFragments()
    {
        if (city.Screen.Find("HeroInfoPanel(Clone)") != null)
            city.Click("HeroInfoPanel(Clone)/_CloseBtn");
        if (city.Screen.Find("HeroPanel(Clone)") == null)
            city.Click("bottomGroup/HeroBtn");
        city.Click("tabFragments");
        Assert.Equal("[5eff19]30[-]/30", city.Text("debrisListGrid/0/labelProgress"));
        city.Click("debrisListGrid/0/goSynthesisEnableBtn");
        city.Until(() => city.Screen.Find("HeroComposeUIPanel(Clone)/heroGo/namelabel") != null);
        Assert.Equal("[fc62eb]关羽[-]", city.Text("HeroComposeUIPanel(Clone)/heroGo/namelabel"));
        HeroAttributeBean composed = Heroes.Of(city.Role).List.Single(h => h.heroId == 104);
        Assert.Equal(0, Heroes.FragmentCount(city.Role, 10400));
        // The new hero finishes the fate it shares with the first hero.
        Assert.Equal("2", composed.finishFateIds);
        Assert.Equal("1,2", FirstHero.finishFateIds);
        Assert.True(city.Screen.Until("HeroComposeUIPanel(Clone)/funcGo/_CloseBtn", 60));
        city.Click("HeroComposeUIPanel(Clone)/funcGo/_CloseBtn");
        // A stack short of its synthesis count composes nothing.
        HeronewCGMessage.CG_Compose_HeroInfo(Heroes.Of(city.Role).Fragments.Single(f => f.heroFragmentId == 10100).key);
        Assert.Equal("武将碎片不足或已拥有该武将", Notice());
        Assert.Equal(4, Heroes.Of(city.Role).List.Count);
    }

    [Fact]
    public void B2_TradesUniversalFragmentsForAHerosFragments()
    {
        OpenFirstHero("tabUpgrade");
        Assert.Equal(101, (int)FirstHero.heroId);
        city.Click("commonlyFragmentBtn");
        Assert.Equal("拥有：10", city.Text("commonlyFragmentItemCtrl/lblNumber"));
        city.Click("btnExchangeTen");
        city.Until(() => city.Text("commonlyFragmentItemCtrl/lblNumber") == "拥有：0");
        Assert.Equal(20, Heroes.FragmentCount(city.Role, 10100));
        Assert.Equal(0, Bag.CountOf(city.Role, 20004));
        // With none left the client asks for none; the server refuses a trade it can't pay.
        city.Click("btnExchangeOnce");
        HeronewCGMessage.CG_Convert_HeroFragment(1, 101);
        Assert.Equal("万能碎片不足", Notice());
        Assert.Equal(20, Heroes.FragmentCount(city.Role, 10100));
        city.Click("UICommonlyFragmentPanel(Clone)/_CloseBtn");
    }

    private List<EquipBagInfo> Worn => Bag.Of(city.Role).Equips.Where(e => e.heroKey == FirstHero.key).ToList();

    [Fact]
    public void C1_PutsAPieceOnASlotAndTakesItOff()
    {
        OpenFirstHero("tabAttribute");
        long power = FirstHero.fightPower;
        int attack = FirstHero.attack;
        city.Click("equipSlotInHero0");
        Assert.Equal("[00def2]青钢剑[-]", city.Text("equipDetailPage/equipmentName"));
        city.Click("btnZhuangBei");
        city.Until(() => city.Screen.Find("HeroChooseEquimentPanel(Clone)") == null);
        Assert.Equal(new[] { 2011 }, Worn.Select(e => e.equipId));
        Assert.Equal(attack + 80, (int)FirstHero.attack);
        Assert.Equal(FirstHero.fightPower.ToString(), city.Text("attributePage/bigPortraitCtrl/heroPower"));
        Assert.True(FirstHero.fightPower > power);
        // The worn piece comes off from its slot.
        city.Click("equipSlotInHero0");
        city.Click("btnXieXia");
        city.Until(() => city.Screen.Find("HeroChooseEquimentPanel(Clone)") == null);
        Assert.Empty(Worn);
        Assert.Equal(attack, (int)FirstHero.attack);
    }

    [Fact]
    public void C2_EquipsTheBestPieces()
    {
        OpenFirstHero("tabAttribute");
        city.Click("btnOneKeyPutOn");
        city.Until(() => Worn.Count == 4);
        Assert.Equal(new[] { 2002, 2003, 2004, 2011 }, Worn.Select(e => e.equipId).OrderBy(id => id));
        city.Until(() => city.Text("attributePage/bigPortraitCtrl/heroPower") == FirstHero.fightPower.ToString());
        // A piece the role doesn't hold goes on no one.
        EquipCGMessage.CG_Dress_Equip(FirstHero.key, 999);
        Assert.Equal("该装备无法穿戴", Notice());
        Assert.Equal(4, Worn.Count);
    }

    [Fact]
    public void C3_PutsAnOrnamentOnItsSlotAndTakesItOff()
    {
        OpenFirstHero("tabAttribute");
        city.Click("equipSlotInHero4");
        city.Click("ornamentDetailPage/btnOrnamentZhuangBei");
        city.Until(() => city.Screen.Find("HeroChooseEquimentPanel(Clone)") == null);
        OrnamentsInfo worn = Ornament.Of(city.Role).List.Single(o => o.heroKey == FirstHero.key);
        Assert.NotNull(city.Screen.Find("equipSlotInHero4/iconCtrl/iconImg"));
        city.Click("equipSlotInHero4");
        city.Click("ornamentDetailPage/btnOrnamentXieXia");
        city.Until(() => worn.heroKey == 0);
        // An ornament the role doesn't hold goes on no one.
        OrnamentCGMessage.CG_Dress_Ornaments(FirstHero.key, 999);
        Assert.Equal("该装备无法穿戴", Notice());
    }

    /// <summary>A hero given on the server's side, on the client's list; then its page of that tab.</summary>
    private void OpenGiven(HeroAttributeBean hero, string tab)
    {
        NetService.sendHeartbeatTime = 0;
        city.Until(() => HeroDataCenter.GetHeroData().Any(h => h.heroServerData.key == hero.key));
        if (city.Screen.Find("HeroInfoPanel(Clone)") != null)
            city.Click("HeroInfoPanel(Clone)/_CloseBtn");
        if (city.Screen.Find("HeroPanel(Clone)") == null)
            city.Click("bottomGroup/HeroBtn");
        city.Click("tabHeroes");
        city.Click("heroListGrid/" + HeroDataCenter.GetHeroData().FindIndex(h => h.heroServerData.key == hero.key));
        city.Click(tab);
    }

    [Fact]
    public void D1_LevelsARecruitedHeroByItsGradeAndType()
    {
        // 90006 (grade 4, type 3) grows by the GrowupLv row 403, on the page and on the server.
        HeroAttributeBean hero = Heroes.Add(city.Role, 90006);
        OpenGiven(hero, "tabStrengthen");
        Assert.Equal("+ 11", city.Text("strengthenPage/labelAttackGrowth"));
        city.Click("expCtrlArray0");
        city.Until(() => city.Text("strengthenPage/labelLevel") == "Lv.2");
        Assert.Equal(240 + 11, (int)hero.attack);
        city.Until(() => city.Text("strengthenPage/labelAttackCur") == "251");
    }

    [Fact]
    public void D2_TradesUniversalFragmentsForARecruitedHerosFragments()
    {
        // 90005's fragment is 9000500 (heroID * 100), the id that the convert counts on both sides.
        HeroAttributeBean hero = Heroes.Add(city.Role, 90005);
        Bag.AddItem(city.Role, 20004, 10);
        OpenGiven(hero, "tabUpgrade");
        city.Click("commonlyFragmentBtn");
        Assert.Equal("拥有：10", city.Text("commonlyFragmentItemCtrl/lblNumber"));
        city.Click("btnExchangeTen");
        city.Until(() => city.Text("commonlyFragmentItemCtrl/lblNumber") == "拥有：0");
        Assert.Equal(10, Heroes.FragmentCount(city.Role, 9000500));
        city.Until(() => city.Text("UICommonlyFragmentPanel(Clone)/heroFragment/lblNumber") == "武将碎片：[5eff19]10/10[-]");
        city.Click("UICommonlyFragmentPanel(Clone)/_CloseBtn");
        city.Click("HeroInfoPanel(Clone)/_CloseBtn");
    }
}

using System.Collections.Generic;
using System.Linq;
using Servers.Game;
using Xunit;

// The heroes (jobs 5, 6, 7): the roster and a hero's pages, levelling and trait advance, fragments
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
        string hp = city.Text("upgradePage/lableHp");
        city.Click("upgradeBtn");
        city.Until(() => city.Text("upgradePage/lableHp") != hp);
        Assert.Equal(1, (int)FirstHero.traitLv);
        Assert.Equal(10, Heroes.FragmentCount(city.Role, 100100));
        Assert.Equal(gold - 1000, city.Role.Res.gold);
        // The next star asks for 20 fragments: 10 are held.
        HeronewCGMessage.CG_UpTrait_HeroInfo(FirstHero.key);
        Assert.Equal("升阶材料不足", Notice());
        Assert.Equal(1, (int)FirstHero.traitLv);
    }
}

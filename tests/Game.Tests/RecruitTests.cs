using System.Collections.Generic;
using System.Linq;
using Servers.Game;
using UnityEngine;
using Xunit;

// Recruit: the JuXianTai building opens the recruit panel; the free single recruit, the
// ten-pull for diamonds, the pool preview; the server refuses what the role can't pay.
// The tests share one game and run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class RecruitTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public RecruitTests(InCity city) => this.city = city;

    private void OpenRecruit()
    {
        if (city.Screen.Find("RecruitUIpanel") == null)
            city.Click("SceneUIPanelCity/CityJuXianTai");
        // The cards show once GC_Show_Recruit is in: the diamond card's back, or its face once flipped.
        city.Until(() => ((city.Screen.Find("RecruitUIpanel/DiamondBack/lblGet") ?? city.Screen.Find("RecruitUIpanel/DiamondOne/lblGet"))?.GetComponent<UILabel>().text ?? "") != "");
    }

    private string HeroName(int heroId) => StormLocalization.Get("Hero_Name_" + heroId);

    /// <summary>A diamond ten-pull, its reveal skipped by a tap, up to the result's OK.</summary>
    private void TenPull()
    {
        if (city.Screen.Find("RecruitUIpanel/DiamondOne/DiamondTen") == null)
            city.Click("RecruitUIpanel/DiamondBack");
        city.Click("RecruitUIpanel/DiamondOne/DiamondTen");
        city.Until(() => city.Screen.Find("RecruitResultUIpanel") != null);
        city.Click("RecruitResultUIpanel");
        city.Until(() => city.Screen.Find("RecruitResultUIpanel/funcCtrl/btnOk") != null);
    }

    [Fact]
    public void A_FreeRecruitDrawsAHeroAndStartsTheTimer()
    {
        OpenRecruit();
        int diamonds = city.Role.Res.diamond, heroes = Heroes.Of(city.Role).List.Count;
        city.Click("RecruitUIpanel/DiamondBack");
        Assert.Equal("免费", city.Text("RecruitUIpanel/DiamondOne/lblFree"));
        city.Click("RecruitUIpanel/DiamondOne");
        // A tap skips the card's effects (a purple hero's card waits on a wall-clock timer).
        city.Click("RecruitResultUIpanel");
        city.Until(() => city.Screen.Find("RecruitResultUIpanel/funcCtrl/btnOk") != null);

        HeroAttributeBean drawn = Heroes.Of(city.Role).List.Last();
        Assert.Equal(heroes + 1, Heroes.Of(city.Role).List.Count);
        Assert.Equal(diamonds, city.Role.Res.diamond);
        Assert.Contains(HeroName(drawn.heroId), city.Text("RecruitResultUIpanel/heroGo/lblName"));
        Assert.Equal("再招一次", city.Text("RecruitResultUIpanel/funcCtrl/btnAgain/Label"));
        // Its place, core skill, tips and unlock level, as its HeroLocation row names them; every hero
        // that the boxes draw has those texts.
        Assert.Equal(StormLocalization.Get(HeroLocationTemplateVODataCenter.GetTemplateVO(drawn.heroId).coreSkillsID), city.Text("RecruitResultUIpanel/heroInfo/coreSkillValue"));
        foreach (int heroId in BoxTemplateVODataCenter.instance.array.Select(b => b.heroID).Distinct())
        {
            HeroLocationTemplateVO place = HeroLocationTemplateVODataCenter.GetTemplateVO(heroId);
            foreach (string key in new[] { place.heroLocationID, place.coreSkillsID, place.coreSkillsTipsID, place.unlockLvID, place.heroTipsID })
                Assert.NotEqual(key, StormLocalization.Get(key));
        }

        city.Click("RecruitResultUIpanel/funcCtrl/btnOk");
        city.Until(() => city.Screen.Find("RecruitUIpanel/DiamondOne/lblTime") != null);
        city.Until(() => city.Text("RecruitUIpanel/DiamondOne/lblTime").StartsWith("23:59:"));
    }

    [Fact]
    public void B_TenPullPaysDiamondsAndShowsTenCards()
    {
        OpenRecruit();
        int diamonds = city.Role.Res.diamond, heroes = Heroes.Of(city.Role).List.Count;
        TenPull();

        Assert.Equal(diamonds - 2500, city.Role.Res.diamond);
        // A card shows a hero new to the role, or the fragments of one it holds (a draw repeats within ten).
        var drawn = Heroes.Of(city.Role).List.Skip(heroes).ToList();
        int heroCards = 0;
        for (int i = 0; i < 10; i++)
            if (city.Screen.Find("RecruitResultUIpanel/grid/card" + i + "/hero") != null)
                Assert.Contains(HeroName(drawn[heroCards++].heroId), city.Text("RecruitResultUIpanel/grid/card" + i + "/hero/lblName"));
            else
                Assert.NotEmpty(city.Text("RecruitResultUIpanel/grid/card" + i + "/fragment/lblName"));
        Assert.Equal(drawn.Count, heroCards);
        Assert.True(heroCards < 10);
        Assert.Equal("再招十次", city.Text("RecruitResultUIpanel/funcCtrl/btnAgain/Label"));
        city.Click("RecruitResultUIpanel/funcCtrl/btnOk");
    }

    /// <summary>The hero names on the preview's grid.</summary>
    private List<string> Previewed()
    {
        Transform grid = city.Screen.Find("RecruitPreviewUIpanel/scrollView/grid").transform;
        return Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i)).Where(c => c.gameObject.activeSelf)
            .Select(c => c.Find("lblName").GetComponent<UILabel>().text).ToList();
    }

    [Fact]
    public void C_PreviewListsThePoolByGrade()
    {
        // A preview lists the heroes of the boxes that its recruit draws from (its Recruitycle rows' boxes).
        foreach (int type in new[] { 1, 2 })
        {
            var boxes = RecruitycleTemplateVODataCenter.instance.array.Where(c => c.recruitType == type).Select(c => c.boxID).ToList();
            Assert.Equal(BoxTemplateVODataCenter.instance.array.Where(b => boxes.Contains(b.boxID)).Select(b => b.heroID).Distinct().OrderBy(h => h),
                RecruityPreviewTemplateVODataCenter.instance.array.Where(p => p.recruitType == type).Select(p => p.heroId).OrderBy(h => h));
            // The diamond preview hides the green tab: its boxes give no green (grade 2) hero.
            if (type == 2)
                Assert.DoesNotContain(BoxTemplateVODataCenter.instance.array.Where(b => boxes.Contains(b.boxID)), b => HeroTemplateVODataCenter.GetTemplateVO(b.heroID).grade <= 2);
        }
        OpenRecruit();
        // The item recruit's preview opens on its purple heroes.
        city.Click("RecruitUIpanel/btnPreviewItem");
        city.Until(() => city.Screen.Find("RecruitPreviewUIpanel/scrollView/grid/3") != null);
        Assert.Equal(new[] { 152205, 152108, 152210, 253118 }.Select(h => "[fc62eb]" + HeroName(h) + "[-]"), Previewed());
        city.Click("RecruitPreviewUIpanel/btnClose");
        city.Click("RecruitUIpanel/btnPreviewDiamond");
        city.Click("RecruitPreviewUIpanel/tabs/tab1");
        city.Until(() => city.Screen.Find("RecruitPreviewUIpanel/scrollView/grid/1") != null);
        Assert.Contains(HeroName(90005), city.Text("RecruitPreviewUIpanel/scrollView/grid/0/lblName"));
        Assert.Contains(HeroName(90006), city.Text("RecruitPreviewUIpanel/scrollView/grid/1/lblName"));
        Assert.Contains(HeroName(1041), city.Text("RecruitPreviewUIpanel/scrollView/grid/6/lblName"));
        city.Click("RecruitPreviewUIpanel/tabs/tab2");
        city.Until(() => city.Screen.Find("RecruitPreviewUIpanel/scrollView/grid/1") != null);
        Assert.Contains(HeroName(90003), city.Text("RecruitPreviewUIpanel/scrollView/grid/0/lblName"));
        city.Click("RecruitPreviewUIpanel/btnClose");
    }

    [Fact]
    public void D_TheServerRefusesAFreeDrawCoolingDownAndTooFewDiamonds()
    {
        OpenRecruit();
        int heroes = Heroes.Of(city.Role).List.Count;
        RecruitCGMessage.CG_Hero_Recruit(3, 1);
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("免费招募时间未到", city.Text("UILogPanel/logText"));
        city.Click("UILogPanel/OKBtn");

        city.Role.Res.diamond = 2000;
        RecruitCGMessage.CG_Hero_Recruit(4, 0);
        city.Until(() => city.Screen.Find("UILogPanel/logText") != null);
        Assert.Equal("元宝不足", city.Text("UILogPanel/logText"));
        city.Click("UILogPanel/OKBtn");
        Assert.Equal(2000, city.Role.Res.diamond);
        Assert.Equal(heroes, Heroes.Of(city.Role).List.Count);
    }

    [Fact]
    public void E_ARoleOfTheGoalLevelWithoutTheGoalHeroIsToldSoAtARecruit()
    {
        // The constant row's goal: hero 90005 from level 31; the role has not got it (B's ten-pull may have drawn it).
        Heroes.Of(city.Role).List.RemoveAll(h => h.heroId == 90005);
        city.Role.AddExp(90000);
        city.Role.Res.diamond = 5000;
        SystemCGMessage.CG_Sys_GetTime();
        city.Click("LevelUpNotepanel/okButton");
        // A recruit token's draw: the item box does not hold the goal hero (the diamond box may draw it).
        // The panel reads the bag's tokens as it opens.
        Bag.AddItem(city.Role, 7, 1);
        city.Until(() => BagDataCenter.GetItemNumByID(7) == 1);
        if (city.Screen.Find("RecruitUIpanel") != null)
            city.Click("RecruitUIpanel/btnClose");
        OpenRecruit();
        if (city.Screen.Find("RecruitUIpanel/ItemBack") != null)
            city.Click("RecruitUIpanel/ItemBack");
        city.Click("RecruitUIpanel/ItemOne");
        city.Until(() => city.Screen.Find("DialoguePanel/leftVersion/labelWords")?.GetComponent<UILabel>().text == "紫霄真人尚未归入麾下，限时招募可得！");
        city.Click("DialoguePanel/btnWords");
        city.Click("RecruitResultUIpanel");
        city.Click("RecruitResultUIpanel/funcCtrl/btnOk");
    }

    [Fact]
    public void F_AHeroTheRoleHoldsComesAsTheFragmentsThatComposeIt()
    {
        // The role holds every hero of the boxes.
        foreach (int heroId in city.Role.Server.Tables.Rows<BoxTemplateVO>().Select(r => r.heroID).Distinct().Where(id => Heroes.Of(city.Role).List.All(h => h.heroId != id)))
            Heroes.Add(city.Role, heroId);
        city.Role.Res.diamond = 5000;
        int heroes = Heroes.Of(city.Role).List.Count;
        var before = Heroes.Of(city.Role).Fragments.ToDictionary(f => f.heroFragmentId, f => f.count);
        OpenRecruit();
        if (city.Screen.Find("RecruitUIpanel/DiamondBack") != null)
            city.Click("RecruitUIpanel/DiamondBack");
        city.Click("RecruitUIpanel/DiamondOne");
        city.Click("RecruitResultUIpanel");
        city.Until(() => city.Screen.Find("RecruitResultUIpanel/funcCtrl/btnOk") != null);

        Assert.Equal(heroes, Heroes.Of(city.Role).List.Count);
        HeroFragmentMsgBean got = Heroes.Of(city.Role).Fragments.Single(f => f.count != before.GetValueOrDefault(f.heroFragmentId));
        int synthesis = HeroFragmentTemplateVODataCenter.GetTemplateVO(got.heroFragmentId).synthesis;
        Assert.Equal(before.GetValueOrDefault(got.heroFragmentId) + synthesis, got.count);
        Assert.Equal("已拥有该武将，转化为" + synthesis + "个碎片", city.Text("RecruitResultUIpanel/lblFragment"));
        city.Click("RecruitResultUIpanel/funcCtrl/btnOk");
    }

    [Fact]
    public void G_ARareHeroClosedBeforeItsCardEndsPlaysNoMoreAndTheNextRecruitPlaysItsOwn()
    {
        // The fifth diamond draw of a cycle comes from the purple box, here as a hero the role has not got.
        Heroes.Of(city.Role).List.RemoveAll(h => h.heroId == 90005 || h.heroId == 90006);
        Recruit.Of(city.Role).Draws[2] = 4;
        city.Role.Res.diamond = 5000;
        OpenRecruit();
        if (city.Screen.Find("RecruitUIpanel/DiamondBack") != null)
            city.Click("RecruitUIpanel/DiamondBack");
        city.Click("RecruitUIpanel/DiamondOne");
        // A tap skips to OK while the card's effects still run; OK closes the panel.
        city.Click("RecruitResultUIpanel");
        city.Click("RecruitResultUIpanel/funcCtrl/btnOk");
        var panel = (UIRecruitResultPanel)UIPanelManagerMainCity.GetInstance().panelMap["RecruitResultUIpanel"];
        city.Screen.Frames(90);
        Assert.False(DisplayModelManager.instance.showModelRoot.activeSelf);
        Assert.Equal(0f, panel.heroGo.transform.localPosition.x);

        TenPull();
        Assert.NotNull(city.Screen.Find("RecruitResultUIpanel/grid/card9"));
        city.Click("RecruitResultUIpanel/funcCtrl/btnOk");
    }
}

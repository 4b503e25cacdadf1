using System.Linq;
using Servers.Game;
using Xunit;

// Artifacts: from the ArtifactBagBtn through the artifact bag to the strengthen page: once
// for a strengthen item (luck, or a level), automatically until the level rises, and at once for
// diamonds; at its grade's last level it advances; then the refusals; last, broken down. One game serves the class; the tests run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ArtifactTests : IClassFixture<InCity>
{
    private const string Page = "ArtifactStrongerAndAdvancePanel(Clone)/strongerPanel/";
    private readonly InCity city;

    public ArtifactTests(InCity city) => this.city = city;

    private ArtifactData Sword => Artifact.Of(city.Role).List.Single(a => a.artifactId == Artifact.FirstArtifact);

    private string Notice()
    {
        string text = city.Text("UILogPanel(Clone)/logText");
        city.Click("UILogPanel(Clone)/OKBtn");
        return text;
    }

    [Fact]
    public void A_StrengthensOnceFromTheBag()
    {
        // The day's sign-in calendar opens over the city once its data is in.
        city.Click("SignInPanel/btnClose");
        city.Click("ArtifactBagBtn");
        // The bag sorts the second kind (盘古斧) first while both are at the same grade and level.
        Assert.Equal("[0eed00]轩辕剑[-]", city.Text("ArtifactBagPanel(Clone)/ArtifactList/grid/1/lblName"));
        Assert.Equal("120", city.Text("ArtifactBagPanel(Clone)/ArtifactList/grid/1/lblStrengthAddValue1"));
        city.Click("ArtifactBagPanel(Clone)/ArtifactList/grid/1/btnQiangHua");
        Assert.Equal("0/100", city.Text(Page + "objUpLevelPanel/lblLuckyValue"));
        Assert.Equal("30", city.Text(Page + "objUpLevelPanel/lblOwnLuckyItemNum"));
        city.Click(Page + "objUpLevelPanel/btnStrength");
        city.Until(() => city.Text(Page + "objUpLevelPanel/lblOwnLuckyItemNum") == "29");
        // A strengthen adds a tenth of the row's luckyValue, or the level rises (10% at this luck) and the luck starts again.
        string expected = Sword.lv == 1 ? "10/100" : "0/100";
        city.Until(() => city.Text(Page + "objUpLevelPanel/lblLuckyValue") == expected);
        Assert.Equal(29, Bag.CountOf(city.Role, Artifact.ItemId(city.Role)));
    }

    [Fact]
    public void B_StrengthensAutomaticallyUntilTheLevelRises()
    {
        int lv = Sword.lv;
        city.Click(Page + "objUpLevelPanel/btnOneKeyLevelUp");
        city.Until(() => city.Text(Page + "artifactNameCur").EndsWith("Lv." + (lv + 1)));
        Assert.Equal(lv + 1, Sword.lv);
        Assert.Equal(0, Sword.artifactLuck);
        Assert.Equal("0/100", city.Text(Page + "objUpLevelPanel/lblLuckyValue"));
    }

    [Fact]
    public void C_RisesALevelForDiamonds()
    {
        int lv = Sword.lv, diamonds = city.Role.Res.diamond;
        Assert.Equal("200", city.Text(Page + "objUpLevelPanel/lblAutoLevelUpCostDiamond"));
        city.Click(Page + "objUpLevelPanel/btnAutoUpGrade");
        city.Until(() => city.Text(Page + "artifactNameCur").EndsWith("Lv." + (lv + 1)));
        Assert.Equal(diamonds - 200, city.Role.Res.diamond);
    }

    [Fact]
    public void D_AdvancesAtTheGradesLastLevel()
    {
        while (Sword.lv < 5)
        {
            int lv = Sword.lv;
            city.Click(Page + "objUpLevelPanel/btnAutoUpGrade");
            city.Until(() => city.Text(Page + "artifactNameCur").EndsWith("Lv." + (lv + 1)));
        }
        city.Click(Page + "objUpGradePanel/btnUpGrade");
        // The ArtifactGrade row of grade 2 asks 5 advance stones; level 1 of grade 3 adds 80 attack to level 5 of grade 2.
        Assert.Equal("+80", city.Text("ArtifactStrongerAndAdvancePanel(Clone)/advancePanel/markNameAddNum1"));
        Assert.Equal("[00ff00]10[-]/5", city.Text("ArtifactStrongerAndAdvancePanel(Clone)/advancePanel/lblupGradeConsumeMatNum"));
        city.Click("ArtifactStrongerAndAdvancePanel(Clone)/advancePanel/btnUpGrade");
        Assert.Equal("280", city.Text("UIArtifactAdvanceSuccessPanel(Clone)/upLevelSucessDlg/markNameNextNum1"));
        Assert.Equal((3, 1), (Sword.artifactGrade, Sword.lv));
        Assert.Equal(5, Bag.CountOf(city.Role, Artifact.AdvanceItem));
        city.Click("UIArtifactAdvanceSuccessPanel(Clone)/_CloseBtn");
        Assert.EndsWith("Lv.1", city.Text(Page + "artifactNameCur"));
    }

    [Fact]
    public void E_RefusesWithoutItemsAndAtTheGradesLastLevel()
    {
        ItemBagInfo items = Bag.Of(city.Role).Items.First(i => i.itemId == Artifact.ItemId(city.Role));
        int count = items.count;
        items.count = 0;
        city.Click(Page + "objUpLevelPanel/btnStrength");
        Assert.Equal("神兵精魄不足", Notice());
        items.count = count;
        Sword.lv = 5;
        Assert.Equal(Artifact.AtTop, Artifact.Strengthen(city.Role, Sword.artifactKey, out bool up));
        Assert.Equal(Artifact.AtTop, Artifact.QuickStrengthen(city.Role, Sword.artifactKey));
        Assert.False(up);
        // The ArtifactGrade row of grade 3 asks 10 advance stones; 5 are left.
        Assert.Equal(Artifact.NoMaterials, Artifact.Advance(city.Role, Sword.artifactKey));
        city.Click("ArtifactStrongerAndAdvancePanel(Clone)/_CloseBtn");
        city.Click("ArtifactBagPanel(Clone)/_CloseBtn");
    }

    [Fact]
    public void F_BreaksDownForAShareOfWhatWentIn()
    {
        int items = Bag.CountOf(city.Role, Artifact.ItemId(city.Role));
        // The constant row gives back 80% of the strengthen items and advance stones spent.
        int back = Sword.strengCost * 8 / 10;
        city.Click("ArtifactBagBtn");
        city.Click("ArtifactBagPanel(Clone)/ArtifactList/grid/0/btnQiangHua");
        city.Click("ArtifactStrongerAndAdvancePanel(Clone)/btnSplit");
        Assert.Equal(back.ToString(), city.Text("ArifactSplitResultPanel(Clone)/List/grid/0/icon/lblNumber"));
        Assert.Equal("4", city.Text("ArifactSplitResultPanel(Clone)/List/grid/1/icon/lblNumber"));
        city.Click("ArifactSplitResultPanel(Clone)/confirmBtn");
        // The strengthen page turns to the artifact left.
        city.Until(() => city.Text(Page + "lblArtifactName") == "[0eed00]盘古斧[-]");
        Assert.DoesNotContain(Artifact.Of(city.Role).List, a => a.artifactId == Artifact.FirstArtifact);
        Assert.Equal(items + back, Bag.CountOf(city.Role, Artifact.ItemId(city.Role)));
        Assert.Equal(5 + 4, Bag.CountOf(city.Role, Artifact.AdvanceItem));
        city.Click("ArtifactStrongerAndAdvancePanel(Clone)/_CloseBtn");
        city.Click("ArtifactBagPanel(Clone)/_CloseBtn");
    }
}

// Artifact baptize, details and inheritance: from the bag's baptize button a stat slot is
// drawn from the ArtifactRefine rows for the ArtifactRefineCost row's refine stones, and refused with
// too few; the detail popup shows the drawn stat; the strengthened sword passes its level and stat
// to the untouched 盘古斧 for the level row's diamonds. One game serves the class; the tests run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ArtifactBaptizeTests : IClassFixture<InCity>
{
    private const string Baptize = "ArtifactBaptizePanel(Clone)/";
    private const string Inherit = "ArtifactInheritancePanel(Clone)/";
    private const int Stone = 105;
    private readonly InCity city;

    public ArtifactBaptizeTests(InCity city) => this.city = city;

    private ArtifactData Of(int id) => Artifact.Of(city.Role).List.Single(a => a.artifactId == id);

    /// <summary>The stat as the panels show it: 攻击 (kind 1) or 生命 (kind 3), green for grade 2.</summary>
    private static string Name(SuccinctPropData p) => "[0eed00]" + (p.propKind == 1 ? "攻击" : "生命") + ":[-]";

    [Fact]
    public void A_BaptizesTheSwordsStatFromTheBag()
    {
        city.Click("SignInPanel/btnClose");
        city.Click("ArtifactBagBtn");
        city.Click("ArtifactBagPanel(Clone)/ArtifactList/grid/1/btnXiLian");
        Assert.Equal("[0eed00]轩辕剑[-]", city.Text(Baptize + "lblArtifactName"));
        Assert.Equal("可洗炼", city.Text(Baptize + "succientAtt1/lblSuccientProperty"));
        Assert.Equal("2", city.Text(Baptize + "lblRefineCostItem"));
        Assert.Equal("20", city.Text(Baptize + "lblRefineCostOwnItem"));
        city.Click(Baptize + "btnRefine");
        city.Until(() => city.Text(Baptize + "lblRefineCostOwnItem") == "18");
        SuccinctPropData stat = Of(Artifact.FirstArtifact).succinctPropList.Single();
        // A grade-2 sword draws one of the grade-2 rows of its succinct id: attack 20-50 or life 200-500.
        Assert.Equal(2, stat.attributeGrade);
        Assert.InRange(stat.propValue, stat.propKind == 1 ? 20 : 200, stat.propKind == 1 ? 50 : 500);
        Assert.Equal(Name(stat), city.Text(Baptize + "succientAtt1/lblSuccientProperty"));
        Assert.Equal("[0eed00]" + stat.propValue + "[-]", city.Text(Baptize + "succientAtt1/lblSuccientAddValue"));
        // The one stat can't be locked: a baptize changes at least one.
        city.Click(Baptize + "succientAtt1");
        Assert.Equal("[ffffff]至少保留一条属性不锁定[-]", city.Text("UIPopTipsManager/FlyTips(Clone)/noticeST"));
        // The preview lists each kind's top value by grade.
        city.Click(Baptize + "btnPreview");
        Assert.Equal("攻击", city.Text("ArtifactBaptizePreviewPanel(Clone)/List/grid/0/lblAttType"));
        Assert.Equal("[0eed00]50[-]", city.Text("ArtifactBaptizePreviewPanel(Clone)/List/grid/0/lblGrade2Value"));
        Assert.Equal("[00def2]100[-]", city.Text("ArtifactBaptizePreviewPanel(Clone)/List/grid/0/lblGrade3Value"));
        Assert.Equal("[0eed00]500[-]", city.Text("ArtifactBaptizePreviewPanel(Clone)/List/grid/1/lblGrade2Value"));
        city.Click("ArtifactBaptizePreviewPanel(Clone)/_CloseBtn");
    }

    [Fact]
    public void B_RefusesWithTooFewStones()
    {
        Bag.TakeItem(city.Role, Stone, 17);
        // The client still counts 18 and asks; the server refuses and its reply brings the count.
        city.Click(Baptize + "btnRefine");
        Assert.Equal("精炼石不足，无法洗炼", city.Text("UILogPanel(Clone)/logText"));
        city.Click("UILogPanel(Clone)/OKBtn");
        city.Until(() => BagDataCenter.GetItemNumByID(Stone) == 1);
        // Now the client sends no request and shows where stones come from.
        city.Click(Baptize + "btnRefine");
        Assert.Equal("[0eed00]精炼石[-]", city.Text("MaterialOriginPanel(Clone)/materialIcon/lblName"));
        city.Click("MaterialOriginPanel(Clone)/closeBtn");
        Assert.Equal(1, Bag.CountOf(city.Role, Stone));
        Assert.Equal(Artifact.NoSlots, Artifact.Baptize(city.Role, Of(Artifact.FirstArtifact).artifactKey, new System.Collections.Generic.List<int>()));
        Bag.AddItem(city.Role, Stone, 17);
    }

    [Fact]
    public void C_ShowsTheDetailAndTheNextGrade()
    {
        SuccinctPropData stat = Of(Artifact.FirstArtifact).succinctPropList.Single();
        city.Click(Baptize + "_CloseBtn");
        city.Click("ArtifactBagPanel(Clone)/ArtifactList/grid/1/equipIcon");
        Assert.Equal("[0eed00]轩辕剑[-]", city.Text("ArtifactShowDetailPanel(Clone)/lblName"));
        Assert.Equal("Lv.1", city.Text("ArtifactShowDetailPanel(Clone)/lblOrnamentEnhanceLev"));
        Assert.Equal("1200", city.Text("ArtifactShowDetailPanel(Clone)/lblStrengthAddValue2"));
        Assert.Equal(Name(stat), city.Text("ArtifactShowDetailPanel(Clone)/lblRefineProperty1"));
        Assert.Equal("[0eed00]" + stat.propValue + "[-]", city.Text("ArtifactShowDetailPanel(Clone)/lblRefineValue1"));
        city.Click("ArtifactShowDetailPanel(Clone)/btnArtifactJingLian");
        // Grade 3 has an ArtifactGrade row: the next grade can be previewed, and closing it returns to the baptize panel.
        city.Click(Baptize + "previewNextBtn");
        city.Click("ArtifactPreviewNextArtifactPanel(Clone)/_CloseBtn");
        Assert.Equal("[0eed00]轩辕剑[-]", city.Text(Baptize + "lblArtifactName"));
    }

    [Fact]
    public void D_PassesTheSwordsLevelAndStatToAnUntouchedArtifact()
    {
        SuccinctPropData stat = Of(Artifact.FirstArtifact).succinctPropList.Single();
        city.Click(Baptize + "EnhanceBtn");
        city.Click("ArtifactStrongerAndAdvancePanel(Clone)/strongerPanel/objUpLevelPanel/btnAutoUpGrade");
        city.Until(() => city.Text("ArtifactStrongerAndAdvancePanel(Clone)/strongerPanel/artifactNameCur") == "[0eed00]轩辕剑[-]Lv.2");
        city.Click("ArtifactStrongerAndAdvancePanel(Clone)/_CloseBtn");
        // At level 2 the sword sorts first.
        city.Click("ArtifactBagPanel(Clone)/ArtifactList/grid/0/btnXiLian");
        city.Click(Baptize + "btnInherit");
        city.Click(Inherit + "btnInherit");
        city.Until(() => city.Screen.Find("UIPopTipsManager/FlyTips(Clone)/noticeST")?.GetComponent<UILabel>().text == "[ffffff]请先选择传承的神兵[-]");
        city.Click(Inherit + "currentNotHaveArtifact");
        city.Click(Inherit + "choosePanel/List/grid/0");
        city.Click(Inherit + "choosePanel/btnOk");
        city.Click(Inherit + "nextNotHaveArtifact");
        city.Click(Inherit + "choosePanel/List/grid/0");
        city.Click(Inherit + "choosePanel/btnOk");
        Assert.Equal("[0eed00]盘古斧", city.Text(Inherit + "nextHaveArtifact/artifactNext/lblName"));
        Assert.Equal("100", city.Text(Inherit + "inheritanceConsume"));
        Assert.Equal("1400", city.Text(Inherit + "artifactPropsGroup/baseProNameCur2"));
        Assert.Equal("绿品属性", city.Text(Inherit + "artifactPropsGroup/sealCur1"));
        Assert.Equal("未激活", city.Text(Inherit + "artifactPropsGroup/sealNext1"));
        int diamonds = city.Role.Res.diamond;
        city.Click(Inherit + "btnInherit");
        // Passed on, the strengthen page shows the axe at the sword's level; the sword starts again.
        city.Until(() => city.Screen.Find("ArtifactStrongerAndAdvancePanel(Clone)/strongerPanel/artifactNameCur") != null);
        Assert.Equal("[0eed00]盘古斧[-]Lv.2", city.Text("ArtifactStrongerAndAdvancePanel(Clone)/strongerPanel/artifactNameCur"));
        Assert.Equal(diamonds - 100, city.Role.Res.diamond);
        ArtifactData sword = Of(Artifact.FirstArtifact), axe = Of(Artifact.SecondArtifact);
        Assert.Equal((1, 0), (sword.lv, sword.succinctPropList.Single().propValue));
        Assert.Equal((2, stat.propValue), (axe.lv, axe.succinctPropList.Single().propValue));
    }

    [Fact]
    public void E_RefusesAnUntouchedArtifactAndTooFewDiamonds()
    {
        long sword = Of(Artifact.FirstArtifact).artifactKey, axe = Of(Artifact.SecondArtifact).artifactKey;
        Assert.Equal(Artifact.NotInheritable, Artifact.Inherit(city.Role, sword, axe));
        int diamonds = city.Role.Res.diamond;
        city.Role.Res.diamond = 99;
        Assert.Equal(Artifact.NoDiamonds, Artifact.Inherit(city.Role, axe, sword));
        Assert.Equal((2, 1), (Of(Artifact.SecondArtifact).lv, Of(Artifact.FirstArtifact).lv));
        city.Role.Res.diamond = diamonds;
        city.Click("ArtifactStrongerAndAdvancePanel(Clone)/_CloseBtn");
    }
}

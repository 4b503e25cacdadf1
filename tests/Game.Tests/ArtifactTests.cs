using System.Linq;
using Servers.Game;
using Xunit;

// Artifacts (job 9): from the ArtifactBagBtn through the artifact bag to the strengthen page: once
// for a strengthen item (luck, or a level), automatically until the level rises, and at once for
// diamonds; at its grade's last level it advances; then the refusals; last, broken down. One game serves the class; the tests run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ArtifactTests : IClassFixture<InCity>
{
    private const string Page = "ArtifactStrongerAndAdvancePanel(Clone)/strongerPanel/";
    private readonly InCity city;

    public ArtifactTests(InCity city) => this.city = city;

    private ArtifactData Sword => Artifact.Of(city.Role).List.Single();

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
        Assert.Equal("[0eed00]轩辕剑[-]", city.Text("ArtifactBagPanel(Clone)/ArtifactList/grid/0/lblName"));
        Assert.Equal("120", city.Text("ArtifactBagPanel(Clone)/ArtifactList/grid/0/lblStrengthAddValue1"));
        city.Click("ArtifactBagPanel(Clone)/ArtifactList/grid/0/btnQiangHua");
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
        Assert.Equal("Not enough artifact strengthen items.", Notice());
        items.count = count;
        Sword.lv = 5;
        Assert.Equal(Artifact.AtTop, Artifact.Strengthen(city.Role, Sword.artifactKey, out bool up));
        Assert.Equal(Artifact.AtTop, Artifact.QuickStrengthen(city.Role, Sword.artifactKey));
        Assert.False(up);
        // No rows of a grade 4: grade 3 is the last.
        Assert.Equal(Artifact.NotAdvanceable, Artifact.Advance(city.Role, Sword.artifactKey));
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
        // With no artifact left, the bag shows where one comes from.
        Assert.Equal("[0eed00]轩辕剑[-]", city.Text("MaterialOriginPanel(Clone)/materialIcon/lblName"));
        Assert.Empty(Artifact.Of(city.Role).List);
        Assert.Equal(items + back, Bag.CountOf(city.Role, Artifact.ItemId(city.Role)));
        Assert.Equal(5 + 4, Bag.CountOf(city.Role, Artifact.AdvanceItem));
        city.Click("MaterialOriginPanel(Clone)/closeBtn");
        city.Click("ArtifactBagPanel(Clone)/_CloseBtn");
    }
}

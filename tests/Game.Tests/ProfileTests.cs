using System.Linq;
using Servers.Game;
using Xunit;

// Job 2, the role's profile: its details, the naming screen (a random name from the server or a typed
// one) and the avatar.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ProfileTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public ProfileTests(InCity city) => this.city = city;

    private void OpenProfile()
    {
        city.Click("MainCityUIPanel(Clone)/leftGrup/RoleDetailBtn");
    }

    private void TypeName(string name)
    {
        Assert.True(city.Screen.Until("RenamePanel(Clone)/ctrlGroup/inputName"));
        city.Idle();
        UICamera.Type(city.Screen.Find("RenamePanel(Clone)/ctrlGroup/inputName"), name);
    }

    [Fact]
    public void A_ProfileShowsTheRoleAndRenamesIt()
    {
        OpenProfile();
        Assert.Equal(city.Role.Info.name, city.Text("CharacterDetailsInfoPanel(Clone)/labelName"));
        Assert.Equal("UID:" + city.Role.Info.roleKey, city.Text("CharacterDetailsInfoPanel(Clone)/labelUID"));
        Assert.Equal(city.Role.Res.diamond.ToString(), city.Text("CharacterDetailsInfoPanel(Clone)/labelDiamond"));

        city.Click("CharacterDetailsInfoPanel(Clone)/btnChangeName");
        string rolled = city.Text("RenamePanel(Clone)/ctrlGroup/inputName/Label");
        Assert.False(string.IsNullOrEmpty(rolled));
        city.Click("RenamePanel(Clone)/ctrlGroup/btnRandom");
        city.Until(() => city.Text("RenamePanel(Clone)/ctrlGroup/inputName/Label") != rolled);

        TypeName("Hero One");
        city.Click("RenamePanel(Clone)/ctrlGroup/btnRenameOK");
        city.Until(() => city.Screen.Find("RenamePanel(Clone)") == null);
        Assert.Equal("Hero One", city.Role.Info.name);
        city.Until(() => city.Text("MainCityUIPanel(Clone)/labelName") == "Hero One");
    }

    [Fact]
    public void B_ANameAnotherRoleHoldsIsRefusedAndTheSecondRenameCostsDiamonds()
    {
        city.Boot.Game.RoleOf("4242", out _).Info.name = "Taken";
        int diamonds = city.Role.Res.diamond;
        OpenProfile();
        city.Click("CharacterDetailsInfoPanel(Clone)/btnChangeName");
        TypeName("Taken");
        city.Click("RenamePanel(Clone)/ctrlGroup/btnRenameOK");
        city.Until(() => city.Screen.Tree().Contains("That name is already taken."));
        city.Click("UILogPanel(Clone)/OKBtn");
        Assert.Equal("Hero One", city.Role.Info.name);

        TypeName("Hero Two");
        city.Click("RenamePanel(Clone)/ctrlGroup/btnRenameOK");
        city.Until(() => city.Screen.Find("RenamePanel(Clone)") == null);
        int cost = city.Boot.Game.Tables.Rows<PlayerRenameTemplateVO>().First(r => r.num == 1).cost;
        Assert.Equal(diamonds - cost, city.Role.Res.diamond);
    }

    [Fact]
    public void C_ANameTooLongIsNotSent()
    {
        OpenProfile();
        city.Click("CharacterDetailsInfoPanel(Clone)/btnChangeName");
        TypeName("A name far too long");
        city.Click("RenamePanel(Clone)/ctrlGroup/btnRenameOK");
        city.Until(() => city.Screen.Tree().Contains(StormLocalization.Get("Rename_Long_Name")));
        Assert.Equal("Hero Two", city.Role.Info.name);
    }
}

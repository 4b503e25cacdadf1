/*
 * Drives the profile panel, its rename and avatar screens and the invite and share activity
 * panels. Each test checks its result in two places: the labels on screen and the server's role
 * object. The tests build on each other's state, so later ones depend on earlier ones. B expects
 * the name "Hero One" that A sets, C expects "Hero Two" from B, and E works in the invite panel
 * that D leaves open. OpenProfile, TypeName and Refused wrap the clicks and waits that the tests
 * repeat.
 */
using System.Linq;
using Servers.Game;

using Xunit;

// The role's profile: its details, the naming screen (a random name from the server or a typed
// one); invites and shares, whose panels an activity opens by name.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ProfileTests : IClassFixture<InCity>
{
    /// <summary>
    /// xUnit builds one InCity for the whole class and hands it to every test's constructor, so the
    /// role, its server and the open panels carry over from one test to the next.
    /// </summary>
    private readonly InCity city;

    public ProfileTests(InCity city) => this.city = city;

    private void OpenProfile()
    {
        city.Click("MainCityUIPanel(Clone)/leftGrup/RoleDetailBtn");
    }

    private void TypeName(string name)
    {
        // Screen.Until reports whether the input appeared, so a rename panel that never opens
        // fails here rather than at a null Find below.
        Assert.True(city.Screen.Until("RenamePanel(Clone)/ctrlGroup/inputName"));
        city.Idle();
        UICamera.Type(city.Screen.Find("RenamePanel(Clone)/ctrlGroup/inputName"), name);
    }

    [Fact]
    public void A_ProfileShowsTheRoleAndRenamesIt()
    {
        OpenProfile();
        // The three labels mirror the server's role: its name, "UID:" followed by its roleKey, and
        // its diamond count as text.
        Assert.Equal(city.Role.Info.name, city.Text("CharacterDetailsInfoPanel(Clone)/labelName"));
        Assert.Equal("UID:" + city.Role.Info.roleKey, city.Text("CharacterDetailsInfoPanel(Clone)/labelUID"));
        Assert.Equal(city.Role.Res.diamond.ToString(), city.Text("CharacterDetailsInfoPanel(Clone)/labelDiamond"));

        city.Click("CharacterDetailsInfoPanel(Clone)/btnChangeName");
        // The rename panel opens with a name already filled in. The wait below passes only once
        // the random button brings a different one.
        string rolled = city.Text("RenamePanel(Clone)/ctrlGroup/inputName/Label");
        Assert.False(string.IsNullOrEmpty(rolled));
        city.Click("RenamePanel(Clone)/ctrlGroup/btnRandom");
        city.Until(() => city.Text("RenamePanel(Clone)/ctrlGroup/inputName/Label") != rolled);

        TypeName("Hero One");
        city.Click("RenamePanel(Clone)/ctrlGroup/btnRenameOK");
        // The rename panel closing is the sign that the server accepted the name. The server's
        // role is checked first, then the main city label, which may update a little later.
        city.Until(() => city.Screen.Find("RenamePanel(Clone)") == null);
        Assert.Equal("Hero One", city.Role.Info.name);
        city.Until(() => city.Text("MainCityUIPanel(Clone)/labelName") == "Hero One");
    }

    [Fact]
    public void B_ANameAnotherRoleHoldsIsRefusedAndTheSecondRenameCostsDiamonds()
    {
        // Renames role 4242 directly on the server so that typing the same name collides with it.
        city.Boot.Game.RoleOf("4242").Info.name = "Taken";
        // Taken before both refused names and the accepted one, so the final check shows that only
        // the accepted rename was charged.
        int diamonds = city.Role.Res.diamond;
        OpenProfile();
        city.Click("CharacterDetailsInfoPanel(Clone)/btnChangeName");
        TypeName("Taken");
        city.Click("RenamePanel(Clone)/ctrlGroup/btnRenameOK");
        city.Until(() => city.Screen.Tree().Contains("该名字已被使用"));
        city.Click("UILogPanel(Clone)/OKBtn");
        // So is one of the server's other roles' names (rankings, arena, chat).
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") == null);
        TypeName(Others.Of(city.Boot.Game).First().Info.name);
        city.Click("RenamePanel(Clone)/ctrlGroup/btnRenameOK");
        city.Until(() => city.Screen.Tree().Contains("该名字已被使用"));
        city.Click("UILogPanel(Clone)/OKBtn");
        // After both refusals the role still has the name A gave it.
        Assert.Equal("Hero One", city.Role.Info.name);

        TypeName("Hero Two");
        city.Click("RenamePanel(Clone)/ctrlGroup/btnRenameOK");
        city.Until(() => city.Screen.Find("RenamePanel(Clone)") == null);
        // The rename table row with num 1 gives the expected price. For example, with 500 diamonds
        // before and a cost of 100, the role must end at 400.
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
        // The name B set is unchanged, so the long name never became the role's name.
        Assert.Equal("Hero Two", city.Role.Info.name);
    }

    [Fact]
    public void C2_TheAvatarIsAnOwnedHerosPicture()
    {
        OpenProfile();
        city.Click("CharacterDetailsInfoPanel(Clone)/btnChangeIcon");
        city.Click("ChangeIconPanel(Clone)/heroList/heroListGrid/1");
        // Reads the picture id of the grid's second entry (child "1") from its HeroIconItemCtrl,
        // then waits until the client's copy of the role image carries that id before checking the
        // server's.
        int picture = city.Screen.Find("ChangeIconPanel(Clone)/heroList/heroListGrid/1").GetComponent<HeroIconItemCtrl>().heroData.heroPic;
        city.Click("ChangeIconPanel(Clone)/btnOK");
        city.Until(() => RoleDataCenter.roleInfoData.roleInfoBean.image == picture);
        Assert.Equal(picture, city.Role.Info.image);
    }

    /// <summary>
    /// Waits for the given text anywhere in the screen tree, then dismisses the log panel so that
    /// the next code can be typed.
    /// </summary>
    private void Refused(string display)
    {
        city.Until(() => city.Screen.Tree().Contains(display));
        city.Click("UILogPanel(Clone)/OKBtn");
    }

    [Fact]
    public void D_InviteCodesAreEnteredOnceAndNotOnesOwn()
    {
        Role other = city.Boot.Game.RoleOf("4242");
        UIPanelManagerMainCity.GetInstance().OpenPanel("InviteActivePanel");
        // The page shows the role's own code as Shares computes it, and an invited count of "0"
        // before any friend has entered that code.
        Assert.Equal(Shares.CodeOf(city.Role), city.Text("InviteActivePanel(Clone)/inviteFriendPage/lblinviteCode"));
        Assert.Equal("0", city.Text("InviteActivePanel(Clone)/inviteFriendPage/lblinvitedNum"));

        city.Click("InviteActivePanel(Clone)/tabCtrl/tabEnterCode");
        string input = "InviteActivePanel(Clone)/enterCodePage/inputInviteCode", ok = "InviteActivePanel(Clone)/enterCodePage/btnOk";
        city.Click(ok);
        // Pressing OK with nothing typed shows the InviteCode_Cannot_NULL text.
        city.Until(() => city.Screen.Tree().Contains(StormLocalization.Get("InviteCode_Cannot_NULL")));
        // The role's own code and then an arbitrary code each end in a refusal.
        UICamera.Type(city.Screen.Find(input), Shares.CodeOf(city.Role));
        city.Click(ok);
        Refused("不能输入自己的邀请码");
        UICamera.Type(city.Screen.Find(input), "I999");
        city.Click(ok);
        Refused("邀请码不存在");

        // Counts the invite gift item before the accepted code, so that exactly one more is
        // expected afterwards.
        int gifts = Bag.CountOf(city.Role, StaticDataCenter.GetConstVO().invitegift);
        UICamera.Type(city.Screen.Find(input), Shares.CodeOf(other));
        city.Click(ok);
        // The input vanishing marks acceptance. The server then lists this role among role 4242's
        // invitees and adds one gift.
        city.Until(() => city.Screen.Find(input) == null);
        Assert.Contains(city.Role, other.State<Shares.State>().Invitees);
        Assert.Equal(gifts + 1, Bag.CountOf(city.Role, StaticDataCenter.GetConstVO().invitegift));
    }

    [Fact]
    public void E_InvitedAndActiveFriendsEarnTheirRewardsOnce()
    {
        // Another role entered this role's code and was active yesterday.
        Role friend = city.Boot.Game.RoleOf("4343");
        // Server state is set directly: the friend counts as this role's invitee, and as active on
        // yesterday's UTC date.
        city.Role.State<Shares.State>().Invitees.Add(friend);
        friend.State<Shares.State>().ActiveDays.Add(System.DateTime.UtcNow.Date.AddDays(-1));
        int diamonds = city.Role.Res.diamond;
        long gold = city.Role.Res.gold;

        city.Click("InviteActivePanel(Clone)/tabCtrl/tabInvite");
        // Switching tabs rereads the counts. The invited count reaches "1" from the friend added
        // above.
        city.Until(() => city.Text("InviteActivePanel(Clone)/inviteFriendPage/lblinvitedNum") == "1");
        city.Click("InviteActivePanel(Clone)/inviteFriendPage/scroll/grid/0/objGetAwardBtn");
        city.Until(() => city.Screen.Find("InviteActivePanel(Clone)/inviteFriendPage/scroll/grid/0/objAlreadyGetAwardBtn") != null);
        // The first invite reward adds 50 diamonds. The second row still shows its not-reached
        // button.
        Assert.Equal(diamonds + 50, city.Role.Res.diamond);
        Assert.NotNull(city.Screen.Find("InviteActivePanel(Clone)/inviteFriendPage/scroll/grid/1/objNotReachBtn"));

        city.Click("InviteActivePanel(Clone)/tabCtrl/tabActive");
        city.Until(() => city.Text("InviteActivePanel(Clone)/activeFriendPage/lblLastActiveNum") == "1");
        city.Click("InviteActivePanel(Clone)/activeFriendPage/scroll/grid/0/objGetAwardBtn");
        city.Until(() => city.Screen.Find("InviteActivePanel(Clone)/activeFriendPage/scroll/grid/0/objAlreadyGetAwardBtn") != null);
        // The active-friend reward adds 5000 gold.
        Assert.Equal(gold + 5000, city.Role.Res.gold);
    }

    [Fact]
    public void F_AShareTaskIsSharedThroughTheSdkThenRewarded()
    {
        int diamonds = city.Role.Res.diamond;
        UIPanelManagerMainCity.GetInstance().OpenPanel("ShareFundPanel");
        string first = "ShareFundPanel(Clone)/scroll/grid/0/", second = "ShareFundPanel(Clone)/scroll/grid/1/";
        Assert.Equal(StormLocalization.Get("Share_Name_1"), city.Text(first + "prompt"));
        // Before sharing, the second row shows its unreachable button.
        Assert.NotNull(city.Screen.Find(second + "unreachBtn"));
        city.Click(first + "shareBtn");
        city.Click(first + "rewardBtn");
        // A claimed task sorts last.
        city.Until(() => city.Screen.Find(second + "GainLabel") != null);
        Assert.Equal(StormLocalization.Get("Share_Name_1"), city.Text(second + "prompt"));
        // The first task's reward adds 30 diamonds.
        Assert.Equal(diamonds + 30, city.Role.Res.diamond);
    }
}

/*
 * Drives the settings panel from the main city and checks where each choice lands: audio playback,
 * PlayerPrefs values, support addresses from the login server, gift-code rewards on the server
 * role, the reconnect panel, account binding and switching. The tests share one InCity and build
 * on each other. E types into the gift panel that D opened, F uses that same panel while the game
 * server is marked down, and Z logs in with the account that Y bound. Draw, Shows and Type wrap
 * typing into inputs and waiting for localized texts.
 */
using System.Linq;
using Servers.Game;
using UnityEngine;
using Xunit;

// The settings: music and sound with the audio they silence, graphics, damage numbers and
// push notices kept in PlayerPrefs, the support links from the login server, the team and the
// announcement, gift codes, the reconnect
// when the game server stops answering, a guest's binding and switching account.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class SettingTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public SettingTests(InCity city) => this.city = city;

    private void OpenSettings()
    {
        city.Click("MainCityUIPanel(Clone)/leftGrup/SettingBtn");
        // Lets one frame run after the click before callers look for the panel's children.
        city.Screen.Frames(1);
    }

    /// <summary>
    /// Looks the background AudioSource up anew on every read. If the AudioMgr clone is missing
    /// from the scene, GameObject.Find returns null and the GetComponent call throws.
    /// </summary>
    private static AudioSource Music => GameObject.Find("AudioMgrPrefab(Clone)").GetComponent<AudioMgr>().BackGroundAudioMusic;

    [Fact]
    public void A_TheCityPlaysItsMusicAndTheSettingsSilenceIt()
    {
        Assert.True(Music.isPlaying);
        Assert.Equal(90f, Music.clip.length);
        OpenSettings();
        Assert.True(city.Screen.Find("SetUpPanel(Clone)/music/MusicBackGroundOn") != null);

        city.Click("SetUpPanel(Clone)/music");
        Assert.False(Music.isPlaying);
        // The default of 1 means only a stored 0 passes, so the click must have written the key.
        Assert.Equal(0, PlayerPrefs.GetInt("Music", 1));
        Assert.True(city.Screen.Find("SetUpPanel(Clone)/music/MusicBackGroundOff") != null);

        city.Click("SetUpPanel(Clone)/sound");
        Assert.Equal(0, PlayerPrefs.GetInt("Voice", 1));
        // With sound off, PlaySound returns false for the button sound.
        Assert.False(AudioMgr.PlaySound(AudioMgr.AUDIOID_BUTTON));

        city.Click("SetUpPanel(Clone)/music");
        city.Click("SetUpPanel(Clone)/sound");
        Assert.True(Music.isPlaying);
        // Reading with a default of 0 means only a stored 1 passes, so the second sound click must
        // have turned sound back on.
        Assert.Equal(1, PlayerPrefs.GetInt("Voice", 0));
    }

    [Fact]
    public void B_GraphicsDamageNumbersAndPushNoticesAreKept()
    {
        OpenSettings();
        city.Click("SetUpPanel(Clone)/graphicsLow");
        // The low graphics choice stores LOW's enum value and moves the highlight from the high
        // button to the low one.
        Assert.Equal((int)GameGraphicsType.LOW, PlayerPrefs.GetInt("GameGraphicsType", 0));
        Assert.NotNull(city.Screen.Find("SetUpPanel(Clone)/graphicsLow/highlight"));
        Assert.Null(city.Screen.Find("SetUpPanel(Clone)/graphicsHigh/highlight"));

        city.Click("SetUpPanel(Clone)/toggleBattleNumber");
        // Both toggles are read with a default of 1, so they pass only if the off values were
        // stored.
        Assert.Equal((int)ShowBattleNumberType.NOSHOW, PlayerPrefs.GetInt("ShowBattleNumberType", 1));
        city.Click("SetUpPanel(Clone)/togglePushMessage");
        Assert.Equal((int)PushMessageStatus.DISABLE, PlayerPrefs.GetInt("PushMessageStatus", 1));
    }

    [Fact]
    public void C_TheSupportLinksComeFromTheLoginServer()
    {
        OpenSettings();
        // Both support addresses are built from the login server's port, with the paths /bbs and
        // /bug.
        string server = "http://127.0.0.1:" + city.Boot.Login.Port;
        Assert.Equal(server + "/bbs", SetUpInfoManager.GetInstance().GetBBSAddress());
        Assert.Equal(server + "/bug", SetUpInfoManager.GetInstance().GetBugReportAddress());
        Assert.Equal(StormLocalization.Get("OPEN_BBS"), city.Text("SetUpPanel(Clone)/BbsButton/Label"));

        city.Click("SetUpPanel(Clone)/TeamButton");
        Assert.Equal(StormLocalization.Get("Production_Team_List").Split('|')[1], city.Text("TeamPanel(Clone)/scrollView/teamLabelRoot/Line 1"));
        city.Click("TeamPanel(Clone)/btnClose");
        city.Click("SetUpPanel(Clone)/AnnoumentButton");
        city.Until(() => city.Screen.Find("Announcement(Clone)/scrollviewNoTexture/textNoTexture") != null);
    }

    private void Draw(string code)
    {
        // Types the code into the exchange field and presses the exchange button. An empty string
        // is typed as it is.
        UICamera.Type(city.Screen.Find("CDKPanel(Clone)/inputExchange"), code);
        city.Click("CDKPanel(Clone)/btnExchange");
    }

    /// <summary>
    /// Waits until the localized text for the key appears anywhere in the screen tree.
    /// </summary>
    private void Shows(string key) => city.Until(() => city.Screen.Tree().Contains(StormLocalization.Get(key)));

    [Fact]
    public void D_AGiftCodeFromTheSettingsGivesItsRewardOnce()
    {
        OpenSettings();
        city.Click("SetUpPanel(Clone)/btnGift");
        Assert.True(city.Screen.Until("CDKPanel(Clone)/inputExchange"));
        int diamonds = city.Role.Res.diamond;
        Draw("WELCOME2026");
        Shows("CDKError0");
        // The server role gains 100 diamonds at once. The client's copy is awaited separately
        // because it follows the server's answer.
        Assert.Equal(diamonds + 100, city.Role.Res.diamond);
        city.Until(() => RoleDataCenter.roleInfoData.roleResBean.diamond == diamonds + 100);

        Draw("WELCOME2026");
        // The same code a second time shows CDKError3 and adds nothing.
        Shows("CDKError3");
        Assert.Equal(diamonds + 100, city.Role.Res.diamond);
    }

    [Fact]
    public void E_AnUnknownOrEmptyGiftCodeIsRefused()
    {
        Draw("NOSUCHCODE");
        Shows("CDKError1");
        Draw("");
        Shows("CDKError2");
        // The refused codes recorded nothing, and GOLDRUSH is still undrawn for F to use.
        Assert.DoesNotContain("GOLDRUSH", city.Role.State<Cdk.State>().Drawn);
    }

    [Fact]
    public void F_WhenTheGameServerStopsAnsweringTheReconnectResendsTheRequest()
    {
        long gold = city.Role.Res.gold;
        // With Down set, the game server gives no answer, so the gift request brings up the
        // reconnect panel and gold stays the same.
        city.Boot.Game.Down = true;
        Draw("GOLDRUSH");
        Assert.Equal(StormLocalization.Get("NetworkDisConnected_ClickToConnect"), city.Text("ReconnectPanel(Clone)/lblDes"));
        Assert.Equal(gold, city.Role.Res.gold);

        city.Boot.Game.Down = false;
        // Once the server is back, the reconnect button sends the request again: gold rises by
        // 50000 and the panel closes.
        UICamera.Click(city.Screen.Find("ReconnectPanel(Clone)/btnReconnect"));
        city.Until(() => city.Role.Res.gold == gold + 50000);
        Assert.Null(city.Screen.Find("ReconnectPanel(Clone)"));
    }

    private void Type(string path, string text)
    {
        // Passes the path as the failure message, so a missing input names itself.
        Assert.True(city.Screen.Until(path), path);
        UICamera.Type(city.Screen.Find(path), text);
    }

    [Fact]
    public void Y_AGuestBindsItsRoleToANewAccount()
    {
        OpenSettings();
        city.Click("SetUpPanel(Clone)/AccountBindButton");
        Type("BindAccountRegistpanel(Clone)/normalRegistPanel/inputAccount", "binder01");
        Type("BindAccountRegistpanel(Clone)/normalRegistPanel/inputPassword", "secret01");
        city.Click("BindAccountRegistpanel(Clone)/normalRegistPanel/btnRegist");
        // Registering without a phone number shows the Enter_Telephone notice.
        Assert.Equal(StormLocalization.Get("Enter_Telephone"), city.Text("BindAccountRegistpanel(Clone)/normalRegistPanel/lblErrorNotice"));

        Type("BindAccountRegistpanel(Clone)/normalRegistPanel/inputPhoneNumber", "13800000000");
        city.Click("BindAccountRegistpanel(Clone)/normalRegistPanel/toggleAgreenment");
        city.Click("BindAccountRegistpanel(Clone)/normalRegistPanel/btnRegist");
        // With the phone number and agreement filled in but the confirmation still empty, the
        // password-mismatch notice shows.
        Assert.Equal(StormLocalization.Get("REGISTER_CONFIRMPASSWORD_DIFFERENT"), city.Text("BindAccountRegistpanel(Clone)/normalRegistPanel/lblErrorNotice"));

        Type("BindAccountRegistpanel(Clone)/normalRegistPanel/inputPasswordConfirm", "secret01");
        city.Click("BindAccountRegistpanel(Clone)/normalRegistPanel/btnRegist");
        city.Until(() => city.Screen.Tree().Contains(StormLocalization.Get("Login_bindAccountSuccess")));
        Assert.Null(city.Screen.Find("BindAccountRegistpanel(Clone)"));
        // After binding, the client no longer counts as a guest login. The login server's new
        // account id, as a string, keys the very same role object on the game server.
        Assert.False(LoginManager.isYKLogin);
        Assert.Same(city.Role, city.Boot.Game.Roles[city.Boot.Login.Accounts.Login("binder01", "secret01").UserId.ToString()]);
    }

    [Fact]
    public void Z_SwitchingAccountLeavesTheGameAndTheBoundAccountReachesTheRole()
    {
        OpenSettings();
        city.Click("SetUpPanel(Clone)/SwitchUserButton");
        Assert.True(city.Screen.Until("ChooseLoginTypePanel/btnAccountLogin", 60), city.Screen.Tree());
        // Switching account waits with a longer limit for the login-type screen. The server's
        // Setting state counts one exit.
        Assert.Equal(1, city.Role.State<Setting.State>().Exits);

        city.Click("ChooseLoginTypePanel/btnAccountLogin");
        city.Click("uiTab/tabLogin");
        Type("popupListAccount/inputAccount", "binder01");
        Type("normalLoginPanel/inputPassword", "secret01");
        city.Click("normalLoginPanel/btnLogin");
        city.Click("LoginGamePanel/btnEnterGame");
        Assert.True(city.Screen.Until("MainCityUIPanel(Clone)", 60), city.Screen.Tree());
        Assert.Equal(city.Role.Info.name, city.Text("MainCityUIPanel(Clone)/labelName"));
        // Logging in with the bound account reaches the same role: its name shows in the city, and
        // the client's roleKey matches the server's.
        Assert.Equal(city.Role.Info.roleKey, RoleDataCenter.roleInfoData.roleInfoBean.roleKey);

        // After the return to login the invites' active-friends tab reads its counts before GC_Get_ActionCount answers.
        UIPanelManagerMainCity.GetInstance().OpenPanel("InviteActivePanel");
        city.Click("InviteActivePanel(Clone)/tabCtrl/tabEnterCode");
        city.Click("InviteActivePanel(Clone)/tabCtrl/tabActive");
        // Opening the enter-code tab first and then the active tab, the active count reads "0" and
        // the enter-code page is gone from the tree.
        city.Until(() => city.Text("InviteActivePanel(Clone)/activeFriendPage/lblLastActiveNum") == "0");
        Assert.Null(city.Screen.Find("InviteActivePanel(Clone)/enterCodePage"));
    }
}

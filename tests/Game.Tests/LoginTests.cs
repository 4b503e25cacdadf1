/*
 * Drives the game's login screens by clicking and typing against a booted game, whose login server
 * keeps each texted message by phone number, and checks the results against that server's
 * accounts. Each LoginTests test gets its own game. Its constructor calls Start, which resets the
 * game, boots it on a temp path unique to the instance and wraps it in a screen driver, and
 * Dispose stops it. Click and Notice carry the waiting every step needs. PhoneBindTests instead
 * runs inside the city of one shared InCity fixture.
 */
using System;
using System.IO;
using System.Linq;
using Player;
using Xunit;

// The rest of the login: phone registration with the code the login server texts,
// a guest's role bound to a phone the same way (PhoneBindTests), password recovery to the bound phone, and the account
// saved for the next start.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class LoginTests : IDisposable
{
    /// <summary>
    /// A temp path with a fresh GUID in N form (32 hex digits, no dashes). Start reuses it, so a
    /// second boot in the same test gets the same path as the first.
    /// </summary>
    private readonly string phone = Path.Combine(Path.GetTempPath(), "login-tests-" + Guid.NewGuid().ToString("N"));
    private GameBoot boot;
    private Commands screen;

    /// <summary>
    /// xUnit builds a new instance for every test, so every LoginTests test starts from a freshly
    /// booted game.
    /// </summary>
    public LoginTests() => Start();

    private void Start()
    {
        Restart.Game();
        boot = GameBoot.Start(phone);
        // TextWriter.Null discards whatever the driver writes.
        screen = new Commands(boot, TextWriter.Null);
    }

    public void Dispose() => boot.Stop();

    private void Click(string path)
    {
        // If the path never appears, the failure message carries the whole screen tree, showing
        // what was on screen instead.
        Assert.True(screen.Until(path), path + " is not on screen:\n" + screen.Tree());
        // Steps one frame at a time while ForceInputPanel is found, for at most 300 frames. The
        // click happens afterwards even if the panel is still there.
        for (int i = 0; i < 300 && screen.Find("ForceInputPanel") != null; i++)
            screen.Frames(1);
        UICamera.Click(screen.Find(path));
    }

    private string Notice(string panel)
    {
        // Thirty frames give the server's answer time to reach the label before its text is read.
        screen.Frames(30);
        return screen.Find(panel + "/lblErrorNotice").GetComponent<UILabel>().text;
    }

    [Fact]
    public void PhoneRegistrationWithTheTextedCodeReachesTheCity()
    {
        Click("ChooseLoginTypePanel/btnAccountLogin");
        Click("uiTab/tabPhone");
        UICamera.Type(screen.Find("phoneRegistPanel/inputPhoneNumber"), "13800001234");
        Click("phoneRegistPanel/btnSendMsg");
        screen.Frames(30);
        // Single throws on zero or several messages, so this also checks that exactly one code was
        // texted to the number.
        string code = boot.Login.TextMessages.Single(m => m.Key == "13800001234").Value;
        UICamera.Type(screen.Find("phoneRegistPanel/inputPassword"), "secret12");
        Click("phoneRegistPanel/toggleAgreenment");

        // A wrong code: the login server refuses it and the panel says so.
        UICamera.Type(screen.Find("phoneRegistPanel/inputVarifyCode"), code == "111111" ? "222222" : "111111");
        Click("phoneRegistPanel/btnRegist");
        Assert.Equal(StormLocalization.Get("NEWPHONEREGISTERED_IDENTIFYCODE_ERROR"), Notice("phoneRegistPanel"));

        UICamera.Type(screen.Find("phoneRegistPanel/inputVarifyCode"), code);
        Click("phoneRegistPanel/btnRegist");
        Click("LoginGamePanel/btnChooseServer");
        Click("gridServerArea/1");
        Click("gridServerDetail/0");
        Click("LoginGamePanel/btnEnterGame");
        Assert.True(screen.Until("MainCityUIPanel", 60), screen.Tree());
        // An account registered by phone is named by its phone number and records that phone.
        Assert.Equal("13800001234", boot.Login.Accounts.Named("13800001234").Phone);
    }

    [Fact]
    public void PasswordRecoveryTextsANewPasswordToTheBoundPhone()
    {
        boot.Login.Accounts.Register("player2", "secret2", "13900005678");
        Click("ChooseLoginTypePanel/btnAccountLogin");
        Click("uiTab/tabLogin");
        Click("normalLoginPanel/objForgetPassword/btnForgetPassword");
        UICamera.Type(screen.Find("FindPasswordpanel/inputAccount"), "player2");
        // This number differs from the bound 13900005678, so the lookup fails and the panel shows
        // the other-phone notice.
        UICamera.Type(screen.Find("FindPasswordpanel/inputPhoneNumber"), "13900001111");
        Click("FindPasswordpanel/btnFindPassword");
        Assert.Equal(StormLocalization.Get("FINDPASSWORD_HASBIND_OTHERPHONE"), Notice("FindPasswordpanel"));

        UICamera.Type(screen.Find("FindPasswordpanel/inputPhoneNumber"), "13900005678");
        Click("FindPasswordpanel/btnFindPassword");
        Assert.True(screen.Until("UILogPanel"), screen.Tree());
        string password = boot.Login.TextMessages.Single(m => m.Key == "13900005678").Value;
        // The text sent to the bound phone is the new password. The old one fails on the next
        // line, so recovery replaced it.
        Assert.NotNull(boot.Login.Accounts.Login("player2", password));
        Assert.Null(boot.Login.Accounts.Login("player2", "secret2"));
    }

    [Fact]
    public void PasswordRecoveryFindsAnAccountNamedWithAnAmpersand()
    {
        // The '&' in the account name must survive the trip from the input field to the login
        // server's lookup.
        boot.Login.Accounts.Register("tom&jerry", "secret3", "13900006789");
        Click("ChooseLoginTypePanel/btnAccountLogin");
        Click("uiTab/tabLogin");
        Click("normalLoginPanel/objForgetPassword/btnForgetPassword");
        UICamera.Type(screen.Find("FindPasswordpanel/inputAccount"), "tom&jerry");
        UICamera.Type(screen.Find("FindPasswordpanel/inputPhoneNumber"), "13900006789");
        Click("FindPasswordpanel/btnFindPassword");
        Assert.True(screen.Until("UILogPanel"), screen.Tree());
        Assert.NotNull(boot.Login.Accounts.Login("tom&jerry", boot.Login.TextMessages.Single(m => m.Key == "13900006789").Value));
    }

    [Fact]
    public void PhoneRegistrationKeepsAPasswordWithAnAmpersand()
    {
        Click("ChooseLoginTypePanel/btnAccountLogin");
        Click("uiTab/tabPhone");
        UICamera.Type(screen.Find("phoneRegistPanel/inputPhoneNumber"), "13800003333");
        Click("phoneRegistPanel/btnSendMsg");
        screen.Frames(30);
        UICamera.Type(screen.Find("phoneRegistPanel/inputPassword"), "se&cret12");
        Click("phoneRegistPanel/toggleAgreenment");
        UICamera.Type(screen.Find("phoneRegistPanel/inputVarifyCode"), boot.Login.TextMessages.Single(m => m.Key == "13800003333").Value);
        Click("phoneRegistPanel/btnRegist");
        Assert.True(screen.Until("LoginGamePanel/btnEnterGame"), screen.Tree());
        // Logs in with the phone number as the account name, proving the '&' in the password was
        // kept as typed.
        Assert.NotNull(boot.Login.Accounts.Login("13800003333", "se&cret12"));
    }

    [Fact]
    public void AnAccountRegisteredLogsInAgainAfterARestart()
    {
        Click("ChooseLoginTypePanel/btnAccountLogin");
        Click("uiTab/tabRegist");
        UICamera.Type(screen.Find("normalRegistPanel/inputAccount"), "alice1");
        UICamera.Type(screen.Find("normalRegistPanel/inputPassword"), "secret1");
        UICamera.Type(screen.Find("normalRegistPanel/inputPasswordConfirm"), "secret1");
        UICamera.Type(screen.Find("normalRegistPanel/inputPhoneNumber"), "13700001111");
        Click("normalRegistPanel/toggleAgreenment");
        Click("normalRegistPanel/btnRegist");
        Assert.True(screen.Until("LoginGamePanel/btnEnterGame"), screen.Tree());

        // A new start of the phone, servers and all: the login form has the saved account, and the login server knows it.
        boot.Stop();
        // Start replaces boot and screen. The first boot was stopped just above, and Dispose stops
        // this second one.
        Start();
        Assert.True(screen.Until("normalLoginPanel/btnLogin", 60), screen.Tree());
        // The saved account fills the login form's account field, so the test types only the
        // password.
        Assert.Equal("alice1", screen.Find("normalLoginPanel/popupListAccount/inputAccount").GetComponent<UIInput>().value);
        UICamera.Type(screen.Find("normalLoginPanel/inputPassword"), "secret1");
        Click("normalLoginPanel/btnLogin");
        Assert.True(screen.Until("LoginGamePanel/btnEnterGame"), screen.Tree());
    }
}

// A guest's role bound to a phone from the city's settings, with the code the login server texts.
public class PhoneBindTests : IClassFixture<InCity>
{
    private readonly InCity city;

    /// <summary>
    /// The InCity fixture is shared, so the test starts in the city with a guest role already made.
    /// </summary>
    public PhoneBindTests(InCity city) => this.city = city;

    private string Notice()
    {
        city.Screen.Frames(30);
        return city.Text("phoneRegistPanel/lblErrorNotice");
    }

    [Fact]
    public void AGuestBindsItsRoleToAPhoneWithTheTextedCode()
    {
        city.Click("MainCityUIPanel(Clone)/leftGrup/SettingBtn");
        city.Click("SetUpPanel(Clone)/AccountBindButton");
        city.Click("BindAccountRegistpanel(Clone)/uiTab/tabPhone");
        city.Click("phoneRegistPanel/btnSendMsg");
        // Sending with an empty phone field only produces the Enter_Telephone notice.
        Assert.Equal(StormLocalization.Get("Enter_Telephone"), Notice());

        UICamera.Type(city.Screen.Find("phoneRegistPanel/inputPhoneNumber"), "13800002222");
        city.Click("phoneRegistPanel/btnSendMsg");
        Assert.Equal(StormLocalization.Get("REGISTERFETCHIDENTIFYCODE_SUCC"), Notice());
        UICamera.Type(city.Screen.Find("phoneRegistPanel/inputVarifyCode"), city.Boot.Login.TextMessages.Single(m => m.Key == "13800002222").Value);
        UICamera.Type(city.Screen.Find("phoneRegistPanel/inputPassword"), "secret22");
        city.Click("phoneRegistPanel/toggleAgreenment");
        city.Click("phoneRegistPanel/btnRegist");
        Assert.True(city.Screen.Until("FlyTips(Clone)"), city.Screen.Tree());
        Assert.Contains(StormLocalization.Get("Login_bindAccountSuccess"), city.Screen.Tree());
        // Assert.Same requires the role stored under the new account's UserId, as a string, to be
        // the very object the guest played.
        Assert.Same(city.Role, city.Boot.Game.Roles[city.Boot.Login.Accounts.Named("13800002222").UserId.ToString()]);
    }
}

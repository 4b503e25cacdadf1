using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// The start: boot the game as the player does, log in and enter the main city.
// One boot serves the class (the game keeps its state in statics, as on a phone); the tests run in
// name order: the login mistakes on the login screen first, then the way into the city.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class StartTests : IClassFixture<StartTests.Booted>
{
    public class Booted : IDisposable
    {
        public readonly GameBoot Boot;
        public Commands Screen => new Commands(Boot, TextWriter.Null);

        public Booted()
        {
            Restart.Game();
            Boot = GameBoot.Start(Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N")));
        }

        public void Dispose()
        {
            Boot.Stop();
            PlayerLoop.Reset();
        }
    }

    public class ByName : ITestCaseOrderer
    {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
            => testCases.OrderBy(c => c.TestMethod.Method.Name);
    }

    private readonly Booted game;
    private readonly Commands screen;

    public StartTests(Booted game)
    {
        this.game = game;
        screen = game.Screen;
    }

    // A tap as a player makes it: once the object is on screen and the wait overlay, which takes
    // every touch while it is up, is gone.
    private void Click(string path)
    {
        Assert.True(screen.Until(path), path + " is not on screen:\n" + screen.Tree());
        for (int i = 0; i < 300 && screen.Find("ForceInputPanel") != null; i++)
            screen.Frames(1);
        UICamera.Click(screen.Find(path));
    }

    private string Text(string path)
    {
        Assert.True(screen.Until(path), path + " is not on screen:\n" + screen.Tree());
        return screen.Find(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void A_AccountLoginRefusesShortNamesAndWrongPasswords()
    {
        game.Boot.Login.Accounts.Register("player1", "secret1");
        Click("ChooseLoginTypePanel/btnAccountLogin");
        Click("uiTab/tabLogin");

        // Too short: the panel's own notice, and nothing goes to the login server.
        UICamera.Type(screen.Find("popupListAccount/inputAccount"), "abc");
        UICamera.Type(screen.Find("normalLoginPanel/inputPassword"), "secret1");
        Click("normalLoginPanel/btnLogin");
        screen.Frames(30);
        Assert.Equal(StormLocalization.Get("Account_Length_Short"), Text("normalLoginPanel/lblErrorNotice"));
        lock (game.Boot.Login.Requests)
            Assert.DoesNotContain(game.Boot.Login.Requests, r => r.Contains("login.py"));

        // Wrong password: the login server refuses and the panel shows its refusal.
        UICamera.Type(screen.Find("popupListAccount/inputAccount"), "player1");
        UICamera.Type(screen.Find("normalLoginPanel/inputPassword"), "wrong12");
        Click("normalLoginPanel/btnLogin");
        string refusal = StormLocalization.Get("LOGIN_PASSWORD_ERROR");
        for (int i = 0; i < 300 && Text("normalLoginPanel/lblErrorNotice") != refusal; i++)
            screen.Frames(1);
        Assert.Equal(refusal, Text("normalLoginPanel/lblErrorNotice"));

        Click("LoginAndRegistpanel/btnReturn");
    }

    [Fact]
    public void B_GuestLoginReachesTheMainCity()
    {
        Click("ChooseLoginTypePanel/btnQuickLogin");
        Click("GuestRegistNotice/btnContinue");
        Click("LoginGamePanel/btnChooseServer");
        Click("gridServerArea/1");
        Click("gridServerDetail/0");
        Click("LoginGamePanel/btnEnterGame");

        Assert.True(screen.Until("MainCityUIPanel", 60), screen.Tree());
        for (int i = 0; i < 600 && LoadingManager.IsLoading(); i++)
            screen.Frames(1);
        Assert.Equal(game.Boot.Game.Role.Info.name, Text("MainCityUIPanel/labelName"));
        Assert.Equal("Lv." + game.Boot.Game.Role.Info.lv, Text("MainCityUIPanel/labelLevel"));
        // The role's head is the constant row's first icon (initroleicon).
        Assert.Equal("head_101", game.Screen.Find("MainCityUIPanel/roleImg").GetComponent<UISprite>().spriteName);
    }
}

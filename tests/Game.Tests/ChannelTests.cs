using System;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

// The channel builds: the phone reports a platform type, the game makes that channel's controller,
// and sign-in and payment go through the channel SDK's plug-in. UC (type 1), booted once; the tests
// run in name order: into the main city, then a payment.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ChannelTests : IClassFixture<ChannelTests.UcBuild>
{
    public class UcBuild : IDisposable
    {
        public readonly GameBoot Boot;
        public readonly Commands Screen;

        public UcBuild()
        {
            Restart.Game();
            Boot = GameBoot.Start(Path.Combine(Path.GetTempPath(), "channel-tests-" + Guid.NewGuid().ToString("N")), platformType: Config.EmPlatformType.UC_PLATFORM);
            Screen = new Commands(Boot, TextWriter.Null);
        }

        public void Dispose()
        {
            Boot.Stop();
            PlayerLoop.Reset();
        }
    }

    private readonly UcBuild game;
    private Commands Screen => game.Screen;

    public ChannelTests(UcBuild game)
    {
        this.game = game;
    }

    private void Click(string path)
    {
        Assert.True(Screen.Until(path), path + " is not on screen:\n" + Screen.Tree());
        if (path != "btnThirdPlatformLogin")
            Until(() => Screen.Find("ForceInputPanel") == null);
        UICamera.Click(Screen.Find(path));
    }

    private void Until(Func<bool> condition)
    {
        for (int i = 0; i < 600 && !condition(); i++)
            Screen.Frames(1);
        Assert.True(condition(), Screen.Tree());
    }

    [Fact]
    public void A_UcSignInCancelledThenSignedInReachesTheMainCity()
    {
        Assert.True(Screen.Until("ChooseLoginTypePanel/btnThirdPlatformLogin"), Screen.Tree());
        Assert.IsType<UCAndroidSDK>(PlatformManager.GetInstance().GetCurrentPlatformController());
        Assert.Null(Screen.Find("btnQuickLogin"));

        // The SDK's dialog closed: the wait overlay goes and the login screen stays.
        Click("btnThirdPlatformLogin");
        Until(() => game.Boot.Channel.Asking);
        game.Boot.Channel.Cancel();
        Until(() => Screen.Find("ForceInputPanel") == null);
        Assert.NotNull(Screen.Find("ChooseLoginTypePanel/btnThirdPlatformLogin"));

        Click("btnThirdPlatformLogin");
        Until(() => game.Boot.Channel.Asking);
        game.Boot.Channel.SignIn("alice");
        Click("LoginGamePanel/btnChooseServer");
        Click("gridServerArea/1");
        Click("gridServerDetail/0");
        Click("LoginGamePanel/btnEnterGame");
        Assert.True(Screen.Until("MainCityUIPanel", 60), Screen.Tree());
        Assert.Equal(game.Boot.Login.Accounts.Channel("UC", "alice").UserId.ToString(), LoginManager.GetInstance().userID);
    }

    [Fact]
    public void B_UcPaymentEndsUnpaid()
    {
        Until(() => !LoadingManager.IsLoading() && Screen.Find("ForceInputPanel") == null);
        long diamonds = game.Boot.Game.Role.Res.diamond;
        ChargeTemplateVO pack = new ChargeTemplateVO { ID = 1, appstoreType = "diamond60", chargeRmb = 6, awardNum = 60, nameLangId = "Charge_1" };

        RechargeManager.GetInstance().SDKRecharge(pack);
        Until(() => game.Boot.Login.PayOrders.Count == 1);
        Until(() => Screen.Find("ForceInputPanel") == null);

        Assert.Equal("diamond60", game.Boot.Login.PayOrders.Single().Value);
        // The SDK answered unpaid: the order is never handed to the game server to check, and nothing is credited.
        Assert.Contains(game.Boot.Login.PayOrders.Single().Key, RechargeManager.GetInstance().orderNumLst);
        Assert.Equal(diamonds, game.Boot.Game.Role.Res.diamond);
    }
}

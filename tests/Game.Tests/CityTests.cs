using System.Linq;
using Xunit;

// The main city: its header, the fold button, a closed building's tip, a level-up's new function, the
// first recharge and the phone's back key, whose exit notice quits the game.
// The tests share one game and run in name order (the level-up last).
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class CityTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public CityTests(InCity city)
    {
        this.city = city;
    }

    [Fact]
    public void A_HeaderShowsTheRole()
    {
        Assert.Equal(city.Role.Info.name, city.Text("MainCityUIPanel/labelName"));
        Assert.Equal("Lv.30", city.Text("MainCityUIPanel/labelLevel"));
        Assert.Equal("0 / 90000", city.Text("MainCityUIPanel/labelExp"));
        Assert.Equal("130 / 130", city.Text("MainCityUIPanel/labelStrength"));
        Assert.Equal("80 / 80", city.Text("MainCityUIPanel/labelEnergy"));
        // VIP 0: the badge hides (UIVIPCtrl.hideV0).
        Assert.Null(city.Screen.Find("MainCityUIPanel/vipCtrl"));
    }

    [Fact]
    public void B_FoldButtonFoldsAndUnfoldsTheButtons()
    {
        city.Click("MainCityUIPanel/bottomFoldBtn");
        city.Until(() => city.Screen.Find("bottomGroup/HeroBtn") == null && city.Screen.Find("leftGrup/MailBtn") == null);
        city.Click("MainCityUIPanel/bottomFoldBtn");
        city.Until(() => city.Screen.Find("bottomGroup/HeroBtn") != null && city.Screen.Find("leftGrup/MailBtn") != null);
    }

    [Fact]
    public void C_ClosedBuildingShowsItsClickTips()
    {
        city.Click("SceneUIPanelCity/CityGrabField");
        // Other tips (a hero's fate at login) may be flying too: this one is among them.
        city.Until(() => city.Screen.Tree().Contains("noticeST \"[ffffff]角色35级开启抢矿[-]\""));
        Assert.Null(city.Screen.Find("SceneUIPanelCity/CityGrabField/uiGroup"));
    }

    [Fact]
    public void D_LevelUpShowsTheNewFunctionAndItsButton()
    {
        Assert.Null(city.Screen.Find("rightGroup/CompetitionBtn"));
        city.Role.AddExp(90000);
        // The heartbeat carries the server's push: the level-up note, then the new function. The note
        // shows the stamina before and after (no gift at 31), the header the new level's cap.
        Assert.Equal(("130", "130"), (city.Text("LevelUpNotepanel/labelGroup/labelStrengthFrom"), city.Text("LevelUpNotepanel/labelGroup/labelStrengthTo")));
        Assert.Equal("130 / 131", city.Text("MainCityUIPanel/labelStrength"));
        city.Click("LevelUpNotepanel/okButton");
        Assert.Equal("Lv.31", city.Text("MainCityUIPanel/labelLevel"));
        Assert.Equal("沙场", city.Text("OpenNewFunctionPanel/ctrlRoot/funcName"));
        city.Click("OpenNewFunctionPanel/ctrlRoot");
        city.Until(() => city.Screen.Find("OpenNewFunctionPanel") == null);
        Assert.NotNull(city.Screen.Find("rightGroup/CompetitionBtn"));
        Assert.Contains(93, city.Role.OpenFunctions);
        Assert.DoesNotContain(96, city.Role.OpenFunctions);
    }

    [Fact]
    public void E_FirstRechargeGivesWayToRechargeOnceItsRewardIsTaken()
    {
        Assert.Null(city.Screen.Find("topGroup/RechargeBtn"));
        city.Role.State<Servers.Game.Charge.FirstCharge>().Status = 2;
        city.Click("topGroup/FirstRechargeBtn");
        city.Until(() => city.Screen.Find("topGroup/RechargeBtn") != null && city.Screen.Find("topGroup/FirstRechargeBtn") == null);
        city.Screen.Frames(1);   // the button shown by the reply starts with the next frame, before a tap can reach it
        city.Click("topGroup/RechargeBtn");
        city.Until(() => city.Screen.Find("RechargePanel") != null);
    }

    [Fact]
    public void F_ThePhonesBackKeyOpensTheExitPanel()
    {
        city.Idle();
        UnityEngine.Host.PressKey(UnityEngine.KeyCode.Escape);
        city.Screen.Frames(1);
        city.Until(() => city.Screen.Find("GameExitPanel") != null);
        // Once its count is down, its exit button quits the game: no frame runs after it.
        city.Until(() => city.Screen.Find("exitRoot/exitBtn/ExitLabel") != null);
        city.Click("GameExitPanel/exitRoot/exitBtn");
        Assert.True(UnityEngine.Host.hasQuit);
        int frame = UnityEngine.Time.frameCount;
        city.Screen.Frames(1);
        Assert.Equal(frame, UnityEngine.Time.frameCount);
    }
}

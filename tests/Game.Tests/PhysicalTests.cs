using System;
using Xunit;

// Stamina: a stamina potion bought and used from the buy panel, and the free stamina of the
// strengthResume rows' hours (12:00-14:00, 18:00-20:00), claimed once, refused outside them; the
// header's stamina follows. Below the level's cap it comes back a point each 6 minutes (the constant
// row's physicalRecoverTime) on the server's clock, the role details counting down to the next. The buy
// panel opens as the campaign's code opens it, the free stamina from its row in the activity hub; the
// server's clock is set to the hour a test needs and the client follows it.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class PhysicalTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public PhysicalTests(InCity city) => this.city = city;

    private string Header => city.Text("MainCityUIPanel(Clone)/labelStrength");

    /// <summary>Sets the server's clock to that time of today and runs until the client's clock follows it.</summary>
    private void ServerTime(double hours)
    {
        DateTime at = DateTime.Today.AddHours(hours);
        city.Role.Server.ClockShift = at - DateTime.Now;
        city.Until(() => Math.Abs(SystemDataCenter.GetServerDateTime().TimeOfDay.TotalHours - hours) < 0.02);
    }

    /// <summary>Taps the activity hub's row of the free stamina (the Activity row that opens StrengthRaise).</summary>
    private void OpenFromTheHub()
    {
        city.Click("MainCityUIPanel(Clone)/topGroup/ActivityBtn");
        Assert.Equal("体力复苏", city.Text("ActivityPanel(Clone)/ScrollView/grid/5/nameLabel"));
        city.Screen.Frames(1);
        city.Click("ActivityPanel(Clone)/ScrollView/grid/5");
    }

    private void Refused(Action send, string notice)
    {
        send();
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") != null);
        Assert.Equal(notice, city.Text("UILogPanel(Clone)/logText"));
        city.Click("UILogPanel(Clone)/OKBtn");
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") == null);
    }

    [Fact]
    public void A_BuyAndUseAStaminaPotionFromTheBuyPanel()
    {
        int diamonds = city.Role.Res.diamond;
        Assert.Equal("130 / 130", Header);
        UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", StrengthEnergyBuyPanel.STRENGTH_ITEM_ID);
        Assert.Equal("50", city.Text("StrengthEnergyBuyPanel(Clone)/labelPrice"));
        Assert.Equal("拥有：[ffd535]3[-]", city.Text("StrengthEnergyBuyPanel(Clone)/labelItemCount"));
        // Bought in the gold shop (the Mall group), the count follows.
        city.Click("StrengthEnergyBuyPanel(Clone)/buyBtn");
        city.Until(() => BagDataCenter.GetItemNumByID(5) == 4);
        Assert.Equal("拥有：[ffd535]4[-]", city.Text("StrengthEnergyBuyPanel(Clone)/labelItemCount"));
        Assert.Equal(diamonds - 50, city.Role.Res.diamond);
        // The day's buys are the VIP row's buyPhysical, as its perk text says (VIP0: 2).
        Assert.Equal("今日还可购买1/2次", city.Text("StrengthEnergyBuyPanel(Clone)/labelVip"));
        Assert.Equal("VIP1可多购买1次", city.Text("StrengthEnergyBuyPanel(Clone)/privilegeTipCtrl/tipTextLabel"));
        city.Click("StrengthEnergyBuyPanel(Clone)/useBtn");
        Assert.Equal("1", city.Text("BagBatchUse(Clone)/numberLabel"));
        city.Click("BagBatchUse(Clone)/confirmBtn");
        city.Until(() => BagDataCenter.GetItemNumByID(5) == 3);
        Assert.Equal("[ff0000]190[-] / 130", Header);
        Assert.Equal(190, Servers.Game.Physical.Of(city.Role).physical);
    }

    [Fact]
    public void B_FreeStaminaOnceInItsHours()
    {
        ServerTime(12.5);
        OpenFromTheHub();
        city.Click("StrengthRaise(Clone)/eatBtn");
        city.Until(() => city.Screen.Tree().Contains("体力恢复了50点"));
        city.Until(() => RoleDataCenter.strengthEnergyInfo.physical == 240);
        Assert.Null(city.Screen.Find("StrengthRaise(Clone)/eatBtn"));
        Assert.Equal("[ff0000]240[-] / 130", Header);
        // Once an hour's row: a second claim is refused.
        Refused(() => PhysicalCGMessage.CG_Free_Add_Physical(), "本次体力已领取");
        city.Role.Server.ClockShift = TimeSpan.Zero;
    }

    [Fact]
    public void C_NoFreeStaminaOutsideItsHours()
    {
        ServerTime(15);
        UIPanelManagerMainCity.GetInstance().GetPanel("StrengthRaise").CloseClick();
        OpenFromTheHub();
        city.Idle();
        Assert.NotNull(city.Screen.Find("StrengthRaise(Clone)"));
        Assert.Null(city.Screen.Find("StrengthRaise(Clone)/eatBtn"));
        Refused(() => PhysicalCGMessage.CG_Free_Add_Physical(), "现在不是领取体力的时间");
        Assert.Equal(240, RoleDataCenter.strengthEnergyInfo.physical);
        city.Role.Server.ClockShift = TimeSpan.Zero;
    }

    private string Details(string label) => city.Text("CharacterDetailsInfoPanel(Clone)/" + label);

    [Fact]
    public void D_StaminaRecoversOnTheServersClockUpToTheCap()
    {
        // Down to 124 of 130: the next point in 6 minutes, all in 36.
        Servers.Game.Physical.Add(city.Role, 124 - city.Role.Physical.physical, 0);
        NetService.sendHeartbeatTime = 0;
        city.Until(() => RoleDataCenter.strengthEnergyInfo.physical == 124);
        UIPanelManagerMainCity.GetInstance().GetPanel("StrengthRaise").CloseClick();
        city.Click("MainCityUIPanel(Clone)/leftGrup/RoleDetailBtn");
        Assert.Equal("124/130", Details("labelStrength"));
        Assert.Matches("^0[56]:[0-5][0-9]$", Details("labelStrengthCD"));
        Assert.StartsWith("00:3", Details("labelStrengthFullCD"));

        // 13 minutes on: two points, the client told at its time check.
        city.Role.Server.ClockShift += TimeSpan.FromMinutes(13);
        NetService.sendHeartbeatTime = 0;
        city.Until(() => Details("labelStrength") == "126/130");
        Assert.Matches("^0[45]:[0-5][0-9]$", Details("labelStrengthCD"));
        // The next point's time come, the client asks for it itself.
        city.Role.Server.ClockShift += TimeSpan.FromMinutes(5);
        StrengthEnergyStation.dataReceiveTime -= RoleDataCenter.strengthEnergyInfo.physicalChangeTime * 10000;
        city.Until(() => Details("labelStrength") == "127/130");

        // An hour on: full, and no point runs.
        city.Role.Server.ClockShift += TimeSpan.FromHours(1);
        NetService.sendHeartbeatTime = 0;
        city.Until(() => Details("labelStrength") == "130/130");
        Assert.Equal("00:00", Details("labelStrengthCD"));
        Assert.Equal(0, Servers.Game.Physical.Of(city.Role).physicalChangeTime);
        Assert.Equal("130 / 130", Header);
        city.Role.Server.ClockShift = TimeSpan.Zero;
    }
}

using Servers.Game;
using Xunit;

// Job 32, gift codes: CDKPanel from the settings, the server's codes drawn once each.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class CdkTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public CdkTests(InCity city) => this.city = city;

    private void Draw(string code)
    {
        UICamera.Type(city.Screen.Find("CDKPanel(Clone)/inputExchange"), code);
        city.Click("CDKPanel(Clone)/btnExchange");
    }

    private void Shows(string key) => city.Until(() => city.Screen.Tree().Contains(StormLocalization.Get(key)));

    [Fact]
    public void A_ACodeFromTheSettingsGivesItsRewardOnce()
    {
        city.Click("MainCityUIPanel(Clone)/leftGrup/SettingBtn");
        city.Click("SetUpPanel(Clone)/btnGift");
        Assert.True(city.Screen.Until("CDKPanel(Clone)/inputExchange"));
        int diamonds = city.Role.Res.diamond;
        Draw("WELCOME2026");
        Shows("CDKError0");
        Assert.Equal(diamonds + 100, city.Role.Res.diamond);
        city.Until(() => RoleDataCenter.roleInfoData.roleResBean.diamond == diamonds + 100);

        Draw("WELCOME2026");
        Shows("CDKError3");
        Assert.Equal(diamonds + 100, city.Role.Res.diamond);
    }

    [Fact]
    public void B_AnUnknownOrEmptyCodeIsRefused()
    {
        Draw("NOSUCHCODE");
        Shows("CDKError1");
        Draw("");
        Shows("CDKError2");
        Assert.DoesNotContain("GOLDRUSH", city.Role.State<Cdk.State>().Drawn);
    }
}

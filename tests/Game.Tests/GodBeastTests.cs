using System.Linq;
using Servers.Game;
using Xunit;

// God beasts: from the GodBeastBtn through slotting a soul, merging three souls, merging
// all, buying the missing ones, and the server's changes; then the mistakes the panels check and
// the server's refusals. One game serves the class; the tests run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class GodBeastTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public GodBeastTests(InCity city) => this.city = city;

    private Servers.Game.Flag.State Souls => Servers.Game.Flag.Of(city.Role);

    [Fact]
    public void A_SlotTheAttackSoul()
    {
        city.Click("GodBeastBtn");
        city.Until(() => GodBeastDataCenter.beastSoulDict.Count == 5);
        Assert.Equal("[00def2]白虎[-]", city.Text("beastInfoGroup/next/nextBeastNameLabel"));
        city.Click("equipSoulGroup/soul1");
        Assert.Equal("[0eed00]破军魂[-]", city.Text("ChooseBeastSoulPanel(Clone)/List/grid/0/iconCtrl/lblName"));
        city.Click("ChooseBeastSoulPanel(Clone)/List/grid/0/selectBtn");
        city.Click("ChooseBeastSoulPanel(Clone)/btnOk");
        city.Until(() => city.Text("equipSoulGroup/soul1/attributeTitle") == "攻击：");
        Assert.Equal("1%", city.Text("equipSoulGroup/soul1/attributeLabel"));
        Assert.Equal(101, Souls.Pet.flagid1);
        Assert.Equal(0, Souls.Pet.petid);
    }

    [Fact]
    public void B_MergeThreeAttackSouls()
    {
        city.Click("GodBeastPanel(Clone)/compoundBtn");
        Assert.Equal("7", city.Text("CompoundBeastSoulPanel(Clone)/List/grid/0/iconCtrl/lblNumber"));
        city.Click("CompoundBeastSoulPanel(Clone)/compoundBtn");
        city.Until(() => city.Screen.Find("BeastSoulDetailPanel(Clone)") != null);
        Assert.Equal("攻击：2%", city.Text("BeastSoulDetailPanel(Clone)/attributeLabel"));
        Assert.Equal((4, 1), (Souls.Souls[101], Souls.Souls[102]));
        city.Click("BeastSoulDetailPanel(Clone)");
    }

    [Fact]
    public void C_MergeAllAtVip2()
    {
        city.Role.Info.vipLv = 2;
        city.Role.PushInfo();
        FlagCGMessage.CG_Get_PetList();
        city.Until(() => RoleDataCenter.roleInfoData.roleInfoBean.vipLv == 2);
        city.Click("CompoundBeastSoulPanel(Clone)/compoundAllBtn");
        city.Click("UILogPanel(Clone)/OKBtn");
        city.Until(() => city.Screen.Find("CommonRewardPanel") != null);
        // Four first-level souls give one of the second level, which makes two.
        Assert.Equal((1, 2), (Souls.Souls[101], Souls.Souls[102]));
        city.Click("CommonRewardPanel/btnClose");
    }

    [Fact]
    public void D_NothingLeftToMergeIsAMistakeThePanelShows()
    {
        city.Click("CompoundBeastSoulPanel(Clone)/compoundAllBtn");
        city.Until(() => city.Screen.Tree().Contains("没有可以合成的兽魂"));
    }

    [Fact]
    public void E_BuyTheTwoMissingHpSouls()
    {
        int diamonds = city.Role.Res.diamond;
        foreach (CompoundBeastSoulItemCtrl cell in city.Screen.Find("CompoundBeastSoulPanel(Clone)/List/grid").GetComponentsInChildren<CompoundBeastSoulItemCtrl>())
            if (cell.soulData.tmpl.ID == 201)
                city.Click("CompoundBeastSoulPanel(Clone)/List/grid/" + cell.name);
        city.Click("CompoundBeastSoulPanel(Clone)/buyBtn");
        city.Click("confirmCompoundBeastSoulPanel/btnOk");
        city.Until(() => city.Screen.Find("BeastSoulDetailPanel(Clone)") != null);
        Assert.Equal(diamonds - 40, city.Role.Res.diamond);
        Assert.False(Souls.Souls.ContainsKey(201));
        Assert.Equal(1, Souls.Souls[202]);
        city.Click("BeastSoulDetailPanel(Clone)");
        city.Click("CompoundBeastSoulPanel(Clone)/btnClose");
    }

    [Fact]
    public void F_TheServerRefusesWhatTheRoleCannotDo()
    {
        // A second attack soul while the first slot holds one; merging all below VIP 2.
        FlagCGMessage.CG_Install_Flag(102, 2);
        city.Until(() => city.Screen.Tree().Contains("其他位置已有同类兽魂"));
        Assert.Equal(0, Souls.Pet.flagid2);
        city.Click("UILogPanel(Clone)/OKBtn");
        city.Role.Info.vipLv = 0;
        FlagCGMessage.CG_Compose_All_Flag();
        city.Until(() => city.Screen.Tree().Contains("VIP等级不足，无法一键合成"));
        Assert.Equal(2, Souls.Souls[102]);
        city.Click("UILogPanel(Clone)/OKBtn");
    }

    [Fact]
    public void G_FiveSoulsOfFiveKindsWakeTheBeast()
    {
        for (int slot = 2; slot <= 5; slot++)
        {
            city.Click("equipSoulGroup/soul" + slot);
            city.Click("ChooseBeastSoulPanel(Clone)/List/grid/0/selectBtn");
            city.Click("ChooseBeastSoulPanel(Clone)/btnOk");
            int filled = slot;
            city.Until(() => city.Text("equipSoulGroup/soul" + filled + "/attributeLabel") != string.Empty);
        }
        city.Until(() => city.Text("beastInfoGroup/cur/curBeastNameLabel") == "[00def2]白虎[-]");
        Assert.Equal("[fc62eb]玄武[-]", city.Text("beastInfoGroup/next/nextBeastNameLabel"));
        Assert.Equal(1, Souls.Pet.petid);
        // Its power: what its souls add to the heroes a rival meets, as the client counts power: the attack
        // soul's 1% of their attack (times 10) and the hp soul's 2% of their hp (crit, dodge and hit count none).
        var heroes = Others.Measure(city.Role);
        Assert.Equal((heroes.Sum(h => h.attack) * 10 / 100 + heroes.Sum(h => h.hp) * 2 / 100).ToString(), city.Text("topLeftBeastInfo/beastPower"));
        city.Click("GodBeastPanel(Clone)/btnClose");
    }

    [Fact]
    public void H_TheBeastRidesInTheRolesFightRecord()
    {
        // The limited recruit's demo fight is fought by the role's side: its record carries the beast, which the PvP panel shows.
        ActivityCGMessage.CG_Activity_Pvp(90005);
        city.Until(() => city.Screen.Find("PVPPanel") != null);
        Assert.Equal(1, PvpDataCenter.leftInfo.godBeast.petid);
        Assert.Equal(Souls.Pet.flagid1, PvpDataCenter.leftInfo.godBeast.flagid1);
        Assert.Equal(0, PvpDataCenter.rightInfo.godBeast.petid);
        Assert.True(city.Screen.Until("PVPResultPanel/backBtn", 90), city.Screen.Tree());
        city.Click("PVPResultPanel/backBtn");
        Assert.True(city.Screen.Until("MainCityUIPanel", 60), city.Screen.Tree());
    }

    [Fact]
    public void I_TheStrongestRivalHoldsABeast()
    {
        // In the arena the strongest other role's row shows its beast; its detail, the five souls of the
        // fifth level, and their 5% of its heroes' attack and hp as it is met.
        city.Click("CityArena");
        city.Click("CompetitiveEntranceUIpanel/scrollView/grid/0");
        city.Until(() => city.Screen.Find("ArenaPanel/scrollPanel/playerSuperGrid")?.GetComponentsInChildren<ArenaPlayerListItem>().Any(i => i.playerInfo.roleKey == 900001) == true);
        ArenaPlayerListItem row = city.Screen.Find("ArenaPanel/scrollPanel/playerSuperGrid").GetComponentsInChildren<ArenaPlayerListItem>().Single(i => i.playerInfo.roleKey == 900001);
        city.Click("playerSuperGrid/" + row.name + "/beastIcon");
        Assert.Equal("青龙", city.Text("RoleGodBeastDetailPanel(Clone)/beastIcon/beastName"));
        Assert.Equal("攻击：", city.Text("RoleGodBeastDetailPanel(Clone)/soul1/attributeTitle"));
        Assert.Equal("5%", city.Text("RoleGodBeastDetailPanel(Clone)/soul1/attributeLabel"));
        Others rival = Others.Facing(city.Role, Others.Get(city.Role.Server, 900001));
        Assert.Equal((rival.Lineup.Sum(h => h.attack) * 10 * 5 / 100 + rival.Lineup.Sum(h => h.hp) * 5 / 100).ToString(), city.Text("RoleGodBeastDetailPanel(Clone)/beastIcon/beastPower"));
    }
}

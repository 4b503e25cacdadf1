/*
 * Drives one shared in-city game through ornament play, each test starting from the screens and
 * role state the one before left behind. It covers strengthening and refining the blade, grabbing
 * chips from players and robots, composing, truce, and the VIP-gated multi-grabs. Tests act
 * through city.Click on screen paths and check both the client's labels and the server-side role
 * through Ornament, Others and city.Role. They wait with city.Until wherever the server answers
 * later. Several tests set role fields or table rows directly to reach a case (gold, energy,
 * vipLv, nowarTime, robot odds), and later tests depend on those leftovers, so running one test
 * alone or in another order changes what it sees.
 */
using System.Linq;
using Servers.Game;
using Xunit;

// Ornaments: from the OrnamentBagBtn through the ornament bag, strengthening with fed
// ornaments and refining with materials, and the server's changes; then the mistakes the panels
// check and the server's refusals. One game serves the class; the tests run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class OrnamentTests : IClassFixture<InCity>
{
    /// <summary>
    /// The single InCity fixture shared by every test in the class, so screens and role state carry
    /// from one test to the next.
    /// </summary>
    private readonly InCity city;

    public OrnamentTests(InCity city) => this.city = city;

    /// <summary>
    /// Path of the bag grid's first row. Tests A and C both read the blade there, and A checks that
    /// the row's name contains it.
    /// </summary>
    private const string Bag = "OrnamentBagPanel(Clone)/List/grid/0";

    [Fact]
    public void A_StrengthenTheBladeWithTheExpOrnaments()
    {
        // Gold before strengthening, compared at the end against the previewed cost of 300.
        long gold = city.Role.Res.gold;
        city.Click("EquipOrnamentBtn");
        city.Screen.Frames(1);
        city.Click("OrnamentBagBtn");
        Assert.Contains("破军刃", city.Text(Bag + "/lblName"));
        // The key is read from the row's controller so the server-side ornament can be looked up
        // after strengthening, whatever row it then sits in.
        long key = city.Screen.Find(Bag).GetComponent<OrnamentDetailedItemCtrl>().ornamentData.OrnamentBagInfo.key;
        // Its detail, from the icon, leads on to strengthening.
        city.Click(Bag + "/equipIcon");
        Assert.Equal("100", city.Text("OrnamentDetailPanel(Clone)/lblCurValue1"));
        city.Click("OrnamentDetailPanel(Clone)/strengthBtn");
        city.Click("strengthPanel/btnOneKeyAddMaterial");
        // The three exp ornaments (100 exp each) preview two levels (100 + 150) for 300 gold.
        Assert.Equal("300", city.Text("strengthPanel/lblConsumeYinLiang"));
        Assert.Equal("Lv.+2", city.Text("strengthPanel/lblOrnamentLevTo"));
        city.Click("strengthPanel/btnQiangHua");
        // The label changes only when the server's reply arrives; Idle then lets the exp label
        // settle before it is read.
        city.Until(() => city.Text("strengthPanel/lblEnhanceLev") == "Lv.2");
        city.Idle();
        // 300 exp pays 100 for level 1 and 150 for level 2, leaving 300 − 250 = 50 toward the next
        // level's 200.
        Assert.Equal("50/200", city.Text("strengthPanel/lblOrnamentExp"));
        OrnamentsInfo blade = Ornament.Get(city.Role, key);
        Assert.Equal((2, 50), (blade.lv, blade.exp));
        // Every fed ornament of item 107 is used up.
        Assert.DoesNotContain(Ornament.Of(city.Role).List, o => o.itemId == 107);
        // Gold drops by exactly the previewed cost.
        Assert.Equal(gold - 300, city.Role.Res.gold);
    }

    [Fact]
    public void B_NothingToFeedIsAMistakeThePanelShows()
    {
        // Runs on the strength panel A left open, now with no material added, so the notice comes
        // from the panel itself and not from the server.
        city.Click("strengthPanel/btnQiangHua");
        // Screen.Tree's dump holds the notice with its color markup, so the whole marked-up text
        // is matched.
        city.Until(() => city.Screen.Tree().Contains("noticeST \"[ffffff]请先放入强化材料[-]\""));
        city.Click("OrnamentStrengthAndRefiningPanel(Clone)/btnClose");
    }

    [Fact]
    public void B_TheStrengthPanelOpensOnNoOrnamentAndBrowsesToTheFirst()
    {
        city.Click(Bag + "/btnQiangHua");
        // Collects Unity errors and exceptions while the panel is driven with no ornament; an
        // empty list shows the click handled the missing ornament without throwing.
        var errors = new System.Collections.Generic.List<string>();
        UnityEngine.Application.LogCallback onLog = (condition, stackTrace, type) =>
        {
            if (type == UnityEngine.LogType.Error || type == UnityEngine.LogType.Exception)
                errors.Add(condition);
        };
        UnityEngine.Application.logMessageReceived += onLog;
        // The panel's default argument: no ornament, so 强化 has nothing to strengthen.
        OrnamentStrengthAndRefiningPanel.instance.strengthPanel.OpenAndSetData();
        city.Click("strengthPanel/btnQiangHua");
        // One frame lets anything the click logs late reach the handler before it is removed.
        city.Screen.Frames(1);
        // Unsubscribed before the asserts, so a failing assert cannot leave the handler on the
        // static event for later tests.
        UnityEngine.Application.logMessageReceived -= onLog;
        Assert.Empty(errors);
        city.Click("strengthPanel/btnNextOrnament");
        // Lv.2 is the level test A gave the blade.
        Assert.Equal("Lv.2", city.Text("strengthPanel/lblEnhanceLev"));
        city.Click("OrnamentStrengthAndRefiningPanel(Clone)/btnClose");
    }

    [Fact]
    public void C_RefineTheBladeWithItsCopy()
    {
        // One frame so the bag redraws after the strength panel closes.
        city.Screen.Frames(1);
        long key = city.Screen.Find(Bag).GetComponent<OrnamentDetailedItemCtrl>().ornamentData.OrnamentBagInfo.key;
        city.Click(Bag + "/btnJinLian");
        Assert.Equal("1000", city.Text("refiningPanel/lblconsumeMoney"));
        city.Click("refiningPanel/btnRefining");
        city.Until(() => city.Text("refiningPanel/lblStarLev") == "1");
        // The refine used up one copy of item 101, leaving exactly one; F later composes a second.
        Assert.Equal(1, Ornament.Get(city.Role, key).refinelv);
        Assert.Single(Ornament.Of(city.Role).List, o => o.itemId == 101);
        city.Click("refiningPanel/refineSuccessDlg");
        // The second level wants another untouched copy.
        Assert.Equal("[ff0000]0[-] / 1", city.Text("refiningPanel/ornRefineMaterialCollection/item1/lblConsumeMatNumber"));
        city.Click("refiningPanel/btnRefining");
        city.Until(() => city.Screen.Tree().Contains("精炼材料不足"));
        city.Click("OrnamentStrengthAndRefiningPanel(Clone)/btnClose");
        city.Click("OrnamentBagPanel(Clone)/btnClose");
    }

    [Fact]
    public void D_TheServerRefusesWhatTheRoleCannotDo()
    {
        // The amulet is the server's own object, so its lv can be checked directly after the
        // refusal.
        OrnamentsInfo amulet = Ornament.Of(city.Role).List.First(o => o.itemId == 102);
        // The ornament to feed is added straight on the server.
        OrnamentsInfo fed = Ornament.Add(city.Role, 107);
        // Ten gold is too little, so the server refuses; the amulet stays at level 0 and the fed
        // ornament stays in the list.
        city.Role.Res.gold = 10;
        OrnamentCGMessage.CG_Streng_Ornaments(amulet.key, new System.Collections.Generic.List<long> { fed.key });
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") != null);
        Assert.Equal("金币不足", city.Text("UILogPanel(Clone)/logText"));
        city.Click("UILogPanel(Clone)/OKBtn");
        Assert.Equal(0, amulet.lv);
        Assert.Contains(fed, Ornament.Of(city.Role).List);

        // Gold is set high so that it is not the reason for the second refusal, which follows from
        // dressing the fed ornament.
        city.Role.Res.gold = 100000;
        Ornament.Dress(city.Role, fed.key, 101);
        OrnamentCGMessage.CG_Streng_Ornaments(amulet.key, new System.Collections.Generic.List<long> { fed.key });
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") != null);
        Assert.Equal("该饰品无法使用", city.Text("UILogPanel(Clone)/logText"));
        city.Click("UILogPanel(Clone)/OKBtn");
        // Waits for the dialog to close so the next test starts without it.
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") == null);
    }

    private const string Pick = "OrnamentPickPanel(Clone)/";

    [Fact]
    public void E_SnatchTheMissingChipFromARival()
    {
        // Energy before grabbing; both grabs below are charged energyConsumption.
        int energy = city.Role.Physical.energy;
        city.Click("CityShop");
        Assert.Equal("[ff1f00]0[-]", city.Text("suipianItems/chip2/suipianImg/lblNumber"));
        city.Click("suipianItems/chip2");
        city.Until(() => city.Screen.Find("pickChoosePlayerPanel/List/grid/0/btnQiangDuo") != null);
        Assert.Equal(Others.Of(city.Role.Server)[0].Info.name, city.Text("pickChoosePlayerPanel/List/grid/0/lblName"));
        // Without an arena lineup the server refuses the grab.
        city.Click("pickChoosePlayerPanel/List/grid/0/btnQiangDuo");
        city.Until(() => city.Screen.Tree().Contains("请先布置竞技场阵容"));
        city.Click("UILogPanel(Clone)/OKBtn");
        city.Click(Pick + "btnFormation");
        city.Click("ArenaLineUpPanel/btnAuto");
        city.Click("ArenaLineUpPanel/btnSave");
        city.Click("ArenaLineUpPanel/btnClose");
        // The lineup is saved server-side asynchronously; the test waits for its three heroes.
        city.Until(() => Arena.LineupOf(city.Role).Count == 3);

        // The weaker robot (after the four players) is within the new role's reach. A won grab gets the
        // chip by its row's odds against a robot (8000 of 10000): none at 0, and always at 10000 from here on.
        Assert.Equal("概率高", city.Text("pickChoosePlayerPanel/List/grid/4/lblProbely"));
        Assert.Equal("概率低", city.Text("pickChoosePlayerPanel/List/grid/0/lblProbely"));
        // With the robot's odds at 0, a won fight still yields no chip.
        RobotOdds(0);
        Grab();
        Assert.Equal("未能抢到碎片", city.Text("PVPResultPanel/ornamenDebrisName"));
        Assert.Null(city.Screen.Find("PVPResultPanel/awardCtrlAnimation/awards/award0"));
        Assert.Null(Ornament.Chip(city.Role, 10103));
        city.Click("PVPResultPanel/backBtn");
        RobotOdds(10000);
        Grab();
        Assert.Equal("获得了[00def2]破军刃碎片3[-]", city.Text("PVPResultPanel/ornamenDebrisName"));
        Assert.Equal("[00def2]破军刃碎片3[-]", city.Text("PVPResultPanel/awardCtrlAnimation/awards/award0/lblName"));
        Assert.Equal(1, Ornament.Chip(city.Role, 10103).count);
        // Both grabs cost energy, including the one that won no chip.
        Assert.Equal(energy - 2 * StaticDataCenter.GetConstVO().energyConsumption, city.Role.Physical.energy);
        city.Click("PVPResultPanel/backBtn");
        // The null-conditional covers frames where the shop panel is rebuilt and the label does
        // not exist yet.
        city.Until(() => city.Screen.Find("suipianItems/chip2/suipianImg/lblNumber")?.GetComponent<UILabel>().text == "[ffffff]1[-]");
    }

    /// <summary>
    /// Rewrites the robot odds on every OrnamentsTemplateVO row in the server's tables; nothing
    /// restores them.
    /// </summary>
    private void RobotOdds(int odds)
    {
        foreach (OrnamentsTemplateVO row in city.Role.Server.Tables.Rows<OrnamentsTemplateVO>())
            row.robot = odds;
    }

    /// <summary>Grabs the chip from the weaker robot and waits out the fight to its won result.</summary>
    private void Grab()
    {
        city.Click("pickChoosePlayerPanel/List/grid/4/btnQiangDuo");
        city.Until(() => city.Screen.Find("PVPPanel") != null);
        // Allows up to 60 for the fight; the tree dump is the failure message.
        Assert.True(city.Screen.Until("PVPResultPanel/backBtn", 60), city.Screen.Tree());
        Assert.NotNull(city.Screen.Find("PVPResultPanel/winOBJ"));
    }

    [Fact]
    public void F_ComposeTheFullSet()
    {
        city.Click("ornamentSuiPianPanel/btnHeCheng");
        // Composing gives a second blade (item 101) and, as the next assert shows, uses up every
        // chip the role holds.
        city.Until(() => Ornament.Of(city.Role).List.Count(o => o.itemId == 101) == 2);
        city.Idle();
        Assert.Empty(Ornament.Of(city.Role).Chips);
        // The client's own count follows once the server's update arrives.
        city.Until(() => OrnamentDataCenter.GetOrnamentCount(101) == 2);
    }

    [Fact]
    public void G_TheServerRefusesASnatchOrComposeTheRoleCannotDo()
    {
        // With no chips left after F, the server refuses to compose.
        OrnamentCGMessage.CG_Streng_Compose(new System.Collections.Generic.List<int> { 101 });
        city.Until(() => city.Screen.Tree().Contains("碎片不足，无法合成"));
        city.Click("UILogPanel(Clone)/OKBtn");
        // Zero energy makes the server refuse the grab, and no chip is given.
        city.Role.Physical.energy = 0;
        OrnamentCGMessage.CG_Grab_OrnamentsChip(Others.Of(city.Role.Server)[0].Info.roleKey, 10103, 1);
        city.Until(() => city.Screen.Tree().Contains("精力不足"));
        city.Click("UILogPanel(Clone)/OKBtn");
        Assert.Null(Ornament.Chip(city.Role, 10103));
    }

    private const string Truce = "ornamentSuiPianPanel/mianzhanPanel/";

    [Fact]
    public void H_BuyAndUseTruceThenARivalUnderTruce()
    {
        long diamonds = city.Role.Res.diamond;
        city.Click("ornamentSuiPianPanel/btnMianZhan");
        Assert.Equal("[fc62eb]8小时免战[-]", city.Text(Truce + "iconMZ8/lblName"));
        city.Click(Truce + "iconMZ1");
        // The one-hour truce costs 20 diamonds, checked against the role's balance after buying.
        Assert.Equal("20", city.Text(Truce + "buyMZPanel/lblPrice"));
        // None held (the mistake): using one leads to where it comes from.
        city.Click(Truce + "buyMZPanel/btnUse");
        city.Until(() => city.Screen.Find("MaterialOriginPanel(Clone)") != null);
        Assert.Contains("1小时免战牌", city.Text("MaterialOriginPanel(Clone)/materialIcon/lblName"));
        city.Click("MaterialOriginPanel(Clone)/closeBtn");
        city.Click(Truce + "buyMZPanel/btnBuy");
        city.Until(() => city.Text(Truce + "buyMZPanel/lblOwnNumber") == "[ffffff]1[-]");
        Assert.Equal(diamonds - 20, city.Role.Res.diamond);
        city.Click(Truce + "buyMZPanel/btnUse");
        city.Until(() => city.Text(Truce + "buyMZPanel/lblOwnNumber") == "[ff1f00]0[-]");
        city.Until(() => city.Text("ornamentSuiPianPanel/lblMianZhanCD").StartsWith("00:59:"));
        // A fresh hour of truce: nowarTime is at most 3600000 and at least ten seconds under it.
        Assert.InRange(city.Role.Info.nowarTime, 3590000, 3600000);

        // Under truce, grabbing a player asks first; the rival is under truce too, and the server refuses.
        Others rival = Others.Of(city.Role.Server)[0];
        // The rival is put under truce directly and cleared again below, because K grabs the same
        // player and expects a different refusal.
        rival.Info.nowarTime = 3600000;
        city.Role.Physical.energy = 100;
        city.Click("suipianItems/chip2");
        city.Until(() => city.Screen.Find("pickChoosePlayerPanel/List/grid/0/btnQiangDuo") != null);
        city.Click("pickChoosePlayerPanel/List/grid/0/btnQiangDuo");
        Assert.Equal("抢夺其他玩家将失去免战状态，是否继续？", city.Text("UILogPanel(Clone)/logText"));
        city.Click("UILogPanel(Clone)/OKBtn");
        city.Until(() => city.Screen.Tree().Contains("该玩家处于免战状态"));
        city.Click("UILogPanel(Clone)/OKBtn");
        rival.Info.nowarTime = 0;
        // The refused grab leaves the role's own truce running.
        Assert.InRange(city.Role.Info.nowarTime, 1, 3600000);
    }

    private const string Result = "OrnamentQiangDuoResultpanel(Clone)/";

    [Fact]
    public void I_FiveGrabsOfARobot()
    {
        // The robots follow the players in the list; they offer the five grabs from VIP 1 on.
        Assert.Contains(city.Text("pickChoosePlayerPanel/List/grid/4/lblName"), Ornament.Robots(city.Role).Select(r => r.Info.name));
        Assert.Null(city.Screen.Find("pickChoosePlayerPanel/List/grid/4/btnQiangWuCi"));
        // VIP is raised on the server, pushed, and the heartbeat timer is zeroed so the client
        // refreshes soon; the test waits until the client shows VIP 1.
        city.Role.Info.vipLv = 1;
        city.Role.PushInfo();
        NetService.sendHeartbeatTime = 0;
        city.Until(() => RoleDataCenter.roleInfoData.roleInfoBean.vipLv == 1);
        city.Click("suipianItems/chip2");
        city.Until(() => city.Screen.Find("pickChoosePlayerPanel/List/grid/4/btnQiangWuCi") != null);
        // The player row gets no five-grab button, even at VIP 1.
        Assert.Null(city.Screen.Find("pickChoosePlayerPanel/List/grid/0/btnQiangWuCi"));
        int energy = city.Role.Physical.energy;
        city.Click("pickChoosePlayerPanel/List/grid/4/btnQiangWuCi");
        city.Until(() => city.Screen.Find(Result + "labelPickTimes") != null);
        // The strong lineup wins the chip in the first grab, with its card.
        Assert.Equal("共抢夺1次", city.Text(Result + "labelPickTimes"));
        Assert.Equal("获得了[00def2]破军刃碎片3[-]", city.Text(Result + "labelGetSuiPian"));
        Assert.Equal(1, Ornament.Chip(city.Role, 10103).count);
        // One win means one charge of energy.
        Assert.Equal(energy - StaticDataCenter.GetConstVO().energyConsumption, city.Role.Physical.energy);
        // Grabbing a robot leaves the role's truce on.
        Assert.True(city.Role.Info.nowarTime > 0);
        city.Click(Result + "btnClose");
        city.Until(() => city.Screen.Find("suipianItems/chip2/suipianImg/lblNumber")?.GetComponent<UILabel>().text == "[ffffff]1[-]");
    }

    [Fact]
    public void J_OneKeyGrabWantsItsVipLevelThenGathersTheSet()
    {
        // At VIP 0 the client sends the player to recharge first (the mistake).
        city.Click("ornamentSuiPianPanel/btnOneKeyPick");
        Assert.Equal("VIP3开启一键抢夺，是否前往充值？", city.Text("UILogPanel(Clone)/logText"));
        city.Click("UILogPanel(Clone)/CancelBtn");
        city.Role.Info.vipLv = 3;
        city.Role.PushInfo();
        NetService.sendHeartbeatTime = 0;
        city.Until(() => RoleDataCenter.roleInfoData.roleInfoBean.vipLv == 3);
        city.Click("ornamentSuiPianPanel/btnOneKeyPick");
        Assert.Equal("是否一键抢夺[00def2]破军刃[-]的全部碎片？", city.Text("ornamentSuiPianPanel/lblOneKeyPickOrnamentNotice"));
        city.Click("ornamentSuiPianPanel/objOneKeyPickConfirmPanel/btnOk");
        // The two missing chips, grabbed until won: a card a grab, and the chips.
        city.Until(() => city.Screen.Find(Result + "labelPickTimes") != null);
        var awards = city.Screen.Find(Result + "gridView/gridAward").GetComponentsInChildren<UIIconCtrl>().Select(i => i.lblName.text).ToList();
        Assert.Equal(2, awards.Count(a => a.Contains("碎片")));
        // Each grab leaves one card and each chip one more, so five cards mean 5 − 2 = 3 grabs.
        Assert.Equal("共抢夺" + (awards.Count - 2) + "次", city.Text(Result + "labelPickTimes"));
        // All three chips are now held once each, for the composing label checked next.
        Assert.Equal(new[] { 1, 1, 1 }, new[] { 10101, 10102, 10103 }.Select(c => Ornament.Chip(city.Role, c)?.count ?? 0));
        city.Click(Result + "btnClose");
        city.Until(() => city.Text("ornamentSuiPianPanel/labelHeCheng") == StormLocalization.Get("Bag_button_Synthesis"));
    }

    [Fact]
    public void K_TheServerRefusesMultiGrabsTheRoleCannotDo()
    {
        // Five grabs of a player, five grabs and a one-key grab below their VIP levels.
        OrnamentCGMessage.CG_Grab_OrnamentsChip(Others.Of(city.Role.Server)[0].Info.roleKey, 10103, Ornament.FiveGrabs);
        city.Until(() => city.Screen.Tree().Contains("无法抢夺该对手"));
        city.Click("UILogPanel(Clone)/OKBtn");
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") == null);
        // VIP is lowered only on the server and not pushed, because the server checks its own
        // value.
        city.Role.Info.vipLv = 0;
        OrnamentCGMessage.CG_Grab_OrnamentsChip(Ornament.Robots(city.Role)[0].Info.roleKey, 10201, Ornament.FiveGrabs);
        city.Until(() => city.Screen.Tree().Contains("VIP等级不足"));
        city.Click("UILogPanel(Clone)/OKBtn");
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") == null);
        OrnamentCGMessage.CG_Grab_OrnamentsChip(0, 102, Ornament.OneKeyGrabs);
        city.Until(() => city.Screen.Tree().Contains("VIP等级不足"));
        city.Click("UILogPanel(Clone)/OKBtn");
        // Neither refused multi-grab gave a chip.
        Assert.Null(Ornament.Chip(city.Role, 10201));
    }
}

/*
 * Drives the recharge screens of one shared in-city game through taps and direct client messages,
 * then checks each outcome against the server role's resources and state. Each test builds on the
 * ones before it: A and A2 are refused at VIP 0, B's paid pack raises VIP to 2, C claims the gift
 * that B's payment unlocked, and E buys the growth fund A2 could not. Refused waits for a server
 * refusal and dismisses it. Pay makes an order the server already counts as paid, so the client
 * finds it settled when it checks.
 */
using Servers.Game;
using Xunit;

// Recharge, VIP, the first-recharge gift and the month card. No run pays: picking a pack goes through
// the code's pay path and charges nothing; the paid path is an order that the test marks paid on the
// server and hands to RechargeManager as the pay SDK's success would. The tests share one game and run
// in name order (unpaid first).
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ChargeTests : IClassFixture<InCity>
{
    /// <summary>
    /// Every test in the class uses this fixture. Its role's diamonds, gold, VIP level and charge
    /// state carry over from one test to the next.
    /// </summary>
    private readonly InCity city;

    public ChargeTests(InCity city)
    {
        this.city = city;
    }

    /// <summary>
    /// Waits until the refusal text appears anywhere in the screen tree, then closes the log panel
    /// that shows it.
    /// </summary>
    private void Refused(string display)
    {
        city.Until(() => city.Screen.Tree().Contains(display));
        city.Click("UILogPanel(Clone)/OKBtn");
    }

    /// <summary>The test's own payment: an order of the pack paid on the server, checked by the client.</summary>
    private void Pay(int pack)
    {
        // Charge.Pay returns the number of an order already paid on the server. AddOrder then
        // hands that number to the client's order check.
        long order = Charge.Pay(city.Role, pack);
        RechargeManager.GetInstance().AddOrder(order);
    }

    [Fact]
    public void A_PickingAPackChargesNothingAndTheGiftIsRefused()
    {
        int diamonds = city.Role.Res.diamond;
        city.Click("topGroup/FirstRechargeBtn");
        // Before any recharge, the gift shows its 50000 gold (the amount C later receives) and has
        // no claim button.
        Assert.Contains("lblNumber \"50000\"", city.Screen.Tree());
        Assert.Null(city.Screen.Find("FirstChargePanel/btnGetGiftBag"));
        city.Click("FirstChargePanel/btnRecharge");
        // Row 2 is the 6-yuan pack, and its description still offers the first-recharge bonus of
        // 60 diamonds.
        Assert.Equal("￥6", city.Text("RechargePanel/ScrollView/gridCharge/2/lblPrice"));
        Assert.Equal("首充加送[5eff19] 60 [-]钻石", city.Text("RechargePanel/ScrollView/gridCharge/2/lblDes"));
        city.Click("RechargePanel/ScrollView/gridCharge/2/btnBuy");
        city.Click("JuHePanel/btnIAP");
        // The IAP button takes the code's own pay path. Waiting for the panel to close, then 30
        // more frames, gives any credit time to arrive before diamonds are compared.
        city.Until(() => city.Screen.Find("JuHePanel") == null);
        city.Screen.Frames(30);
        Assert.Equal(diamonds, city.Role.Res.diamond);
        // Status 0 means no first charge is recorded, so the gift request below is refused and
        // diamonds stay as they were.
        Assert.Equal(0, city.Role.State<Charge.FirstCharge>().Status);

        ChargeCGMessage.CG_Charge_First_Draw();
        Refused("首次充值后才能领取首充礼包");
        Assert.Equal(diamonds, city.Role.Res.diamond);
    }

    [Fact]
    public void A2_TheGrowthFundAsksForTheRowsVipLevel()
    {
        int diamonds = city.Role.Res.diamond;
        city.Click("topGroup/GrowthFundBtn");
        city.Until(() => city.Screen.Find("GrowthFundPanel/chargeBtn") != null);
        Assert.Null(city.Screen.Find("GrowthFundPanel/activeBtn"));
        LevelupfundCGMessage.CG_Active_LevelUpFund();
        // At VIP 0 the growth fund has no activate button, and a direct request is refused without
        // taking diamonds.
        Refused("VIP等级不足，无法购买成长基金");
        Assert.Equal(diamonds, city.Role.Res.diamond);
        city.Click("GrowthFundPanel/btnClose");
    }

    [Fact]
    public void B_APaidPackGivesDiamondsAndVipShownInTheVipPanel()
    {
        int diamonds = city.Role.Res.diamond;
        Pay(2);
        city.Until(() => RoleDataCenter.roleInfoData.roleInfoBean.vipLv == 2);
        // Pack 2 credits 300 diamonds plus a 300-diamond first-time bonus, so diamonds rise by 600
        // and VIP reaches 2.
        Assert.Equal(diamonds + 300 + 300, city.Role.Res.diamond);
        // The pack's first-time bonus is spent: the repeat bonus shows.
        city.Until(() => city.Text("RechargePanel/ScrollView/gridCharge/3/lblDes") == "加送[5eff19] 30 [-]钻石");
        city.Click("RechargePanel/btnPrivilege");
        Assert.Equal("V2特权", city.Text("VipPanel/privilegeTitle"));
        Assert.Equal("VIP2特权：每日可购买体力4次，日常副本4次，神秘商店刷新7次，世界首领购买3次", city.Text("VipPanel/ScrollView/privilegeText"));
        city.Click("VipPanel/btnClose");
    }

    [Fact]
    public void C_TheFirstRechargeGiftIsTakenOnceAfterPaying()
    {
        int diamonds = city.Role.Res.diamond;
        long gold = city.Role.Res.gold;
        city.Click("topGroup/FirstRechargeBtn");
        city.Click("FirstChargePanel/btnGetGiftBag");
        // Claiming swaps the gift button for the recharge button. The 200 diamonds and 50000 gold
        // arrive once, and the repeat claim gets the same refusal as before a recharge.
        city.Until(() => city.Screen.Find("FirstChargePanel/btnGetGiftBag") == null && city.Screen.Find("FirstChargePanel/btnRecharge") != null);
        Assert.Equal(diamonds + 200, city.Role.Res.diamond);
        Assert.Equal(gold + 50000, city.Role.Res.gold);
        ChargeCGMessage.CG_Charge_First_Draw();
        Refused("首次充值后才能领取首充礼包");
        Assert.Equal(diamonds + 200, city.Role.Res.diamond);
        city.Click("FirstChargePanel/btnClose");
    }

    [Fact]
    public void D_AMonthCardsDiamondsAreClaimedOnceADay()
    {
        city.Click("topGroup/MonthCardBtn");
        // Before paying, card25 offers a buy button. Paying pack 3 turns it into a reward button
        // with 30 days remaining.
        Assert.NotNull(city.Screen.Find("MonthCardPanel/card25/btnBuy"));
        Assert.Equal("购买立得500钻石", city.Text("MonthCardPanel/card50/objchargeNotice/lblImmediatlyGet"));
        Pay(3);
        city.Until(() => city.Screen.Find("MonthCardPanel/card25/btnGetReward") != null);
        city.Screen.Frames(1);
        Assert.Equal("剩余30天", city.Text("MonthCardPanel/card25/objRemainDays/lblRemainDays"));
        int diamonds = city.Role.Res.diamond;
        city.Click("MonthCardPanel/card25/btnGetReward");
        city.Until(() => city.Screen.Find("MonthCardPanel/card25/objAlreadyGetRewardNotice") != null);
        Assert.Equal(diamonds + 100, city.Role.Res.diamond);
        // A second claim for card 3 on the same day is refused, so the daily 100 diamonds are paid
        // only once.
        MonthCardCGMessage.CG_Get_MonthCard(3);
        Refused("今日月卡钻石已领取");
        Assert.Equal(diamonds + 100, city.Role.Res.diamond);
        city.Click("MonthCardPanel/btnClose");
    }

    [Fact]
    public void E_TheGrowthFundIsBoughtAndPaysAReachedLevelOnce()
    {
        int diamonds = city.Role.Res.diamond;
        city.Click("topGroup/GrowthFundBtn");
        city.Click("GrowthFundPanel/activeBtn");
        city.Until(() => city.Screen.Find("GrowthFundPanel/activeLabel") != null);
        // The fund costs 1000 diamonds, and its buyer count shows this role as the only buyer.
        Assert.Equal(diamonds - 1000, city.Role.Res.diamond);
        Assert.Equal("已有1人购买", city.Text("GrowthFundPanel/buyPersonCount"));
        // Rows by level: 20 and 30 reached, 35 not.
        string rows = "GrowthFundPanel/ScrollView/grid/";
        Assert.Equal("20级可领", city.Text(rows + "0/limitLabel"));
        Assert.Null(city.Screen.Find(rows + "2/rewordBtn"));
        Assert.NotNull(city.Screen.Find(rows + "2/doNotLabel"));
        city.Click(rows + "0/rewordBtn");
        // Claiming the level-20 row pays 1000 back, so diamonds return to their value before
        // buying. The label reads 1000 of the fund's 14000.
        city.Until(() => city.Text("GrowthFundPanel/getGoldLabel") == "1000/14000");
        Assert.Equal(diamonds, city.Role.Res.diamond);
        // Level 35 is not reached and level 20 is already claimed. Both get the same refusal, and
        // diamonds do not move.
        LevelupfundCGMessage.CG_Award_LevelUpFund(35);
        Refused("尚未达到该档成长基金的领取等级");
        LevelupfundCGMessage.CG_Award_LevelUpFund(20);
        Refused("尚未达到该档成长基金的领取等级");
        Assert.Equal(diamonds, city.Role.Res.diamond);
        city.Click("GrowthFundPanel/btnClose");
    }

    [Fact]
    public void F_TheFlashSalesRewardFollowsItsPaidPackOnce()
    {
        long gold = city.Role.Res.gold;
        city.Click("MainCityUIPanel/bestSellBtn");
        Assert.Equal("原价12元，特惠得120钻石", city.Text("PreferentialRewardsPanel/lblChargeTitle"));
        city.Click("PreferentialRewardsPanel/btnCharge");
        city.Click("JuHePanel/btnIAP");
        city.Screen.Frames(30);
        // The IAP tap charged nothing, so the charge button is still shown and the reward is
        // refused.
        Assert.NotNull(city.Screen.Find("PreferentialRewardsPanel/btnCharge"));
        ChargeCGMessage.CG_Get_SeckillReward();
        Refused("请先购买限时特惠礼包");

        // Pack 1 pays for the flash sale. Its 100000 gold is given once, the main city's bestSell
        // button is removed, and a repeat claim is refused.
        Pay(1);
        city.Until(() => city.Screen.Find("PreferentialRewardsPanel/btnGetReward") != null);
        city.Screen.Frames(1);   // a button shown by the reply takes taps from the next frame
        city.Click("PreferentialRewardsPanel/btnGetReward");
        city.Until(() => city.Screen.Find("PreferentialRewardsPanel/btnClose") != null);
        Assert.Equal(gold + 100000, city.Role.Res.gold);
        Assert.Null(city.Screen.Find("MainCityUIPanel/bestSellBtn"));
        ChargeCGMessage.CG_Get_SeckillReward();
        Refused("请先购买限时特惠礼包");
        Assert.Equal(gold + 100000, city.Role.Res.gold);
        city.Click("PreferentialRewardsPanel/btnClose");
    }

    [Fact]
    public void G_TheTeamPanelsThreeHeldCornersOpenTheTemporaryPacks()
    {
        int diamonds = city.Role.Res.diamond;
        city.Click("MainCityUIPanel(Clone)/leftGrup/SettingBtn");
        city.Screen.Frames(1);
        city.Click("SetUpPanel(Clone)/TeamButton");
        // Each corner is sent an OnPress(true) with no release, so all three are held down
        // together, which opens the temporary pack panel.
        foreach (string corner in new[] { "btnLeftTop", "btnLeftDown", "btnRightDown" })
            UICamera.Notify(city.Screen.Find("TeamPanel(Clone)/" + corner), "OnPress", true);
        Assert.Equal("充值600元宝", city.Text("UITempRechargePanel/ScrollView/gridCharge/0/lblDes"));
        city.Click("UITempRechargePanel/ScrollView/gridCharge/0/btnBuy");
        city.Screen.Frames(30);
        // Buying from the temporary panel credits nothing, even after 30 frames.
        Assert.Equal(diamonds, city.Role.Res.diamond);
        city.Click("UITempRechargePanel/btnOk");
        city.Click("TeamPanel(Clone)/btnClose");
        city.Click("SetUpPanel(Clone)/btnClose");
    }
}

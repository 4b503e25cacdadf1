using Servers.Game;
using Xunit;

// The daily instances of the KunLun mirror: from the city's building to the type and the
// stage, a kill-count run on the client's own battle engine, its rewards by the Reward and Bonus rows,
// the tries a day and the tries bought; then the boss-damage run and the protect-the-NPC runs, kept
// and lost. The tests share one game and run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class DailyInstanceTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public DailyInstanceTests(InCity city)
    {
        this.city = city;
    }

    /// <summary>Taps and waits for the reply of the request that the tap sends.</summary>
    private void Send(string path)
    {
        city.Click(path);
        city.Screen.Frames(2);
        city.Idle();
    }

    /// <summary>From the open daily instance panel: the type and the stage chosen, the heroes posted on the tower slots and the run fought to DailyResultPanel.</summary>
    private void Run(int type, int stage)
    {
        city.Click("DailyInstance(Clone)/scrollView/instanceItemGrid/" + type);
        city.Click("DailyInstanceChoice(Clone)/scrollView/instanceItemGrid/" + stage);
        city.Click("DailyInstanceChoice(Clone)/challegeBtn");
        Assert.True(city.Screen.Until("UIPostedPanel/btnFighting", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        foreach (string slot in new[] { "0 No Hero", "1 No Hero" })
        {
            Assert.True(city.Screen.Until(slot), city.Screen.Tree());
            Player.Commands.Tap(city.Screen.Find(slot));
            city.Click("heroGrid/0");
        }
        city.Click("UIPostedPanel/btnFighting");
        Assert.True(city.Screen.Until("DailyResultPanel(Clone)/challegeTimesGroup/lblRefightTimes", 120), city.Screen.Tree());
        city.Idle();
    }

    /// <summary>Back from DailyResultPanel to the city, where the daily instance panel opens again.</summary>
    private void Back()
    {
        city.Click("DailyResultPanel(Clone)/okBtn");
        Assert.True(city.Screen.Until("DailyInstance(Clone)/challegeTimesGroup/btnAdd", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        city.Idle();
    }

    [Fact]
    public void A_WithNoTriesLeftTheChoiceRefusesARun()
    {
        // The VIP row gives two tries a day; both are used.
        WarDaily.Of(city.Role).Used = 2;
        int stamina = city.Role.Physical.physical;
        city.Click("SceneUIPanelCity/CityKunLunMirror");
        city.Until(() => city.Screen.Find("challegeTimesGroup/challegeTimesLabel")?.GetComponent<UILabel>().text == "[ff1f00]0[-]");
        Assert.Equal("VIP1每日可多挑战1次", city.Text("DailyInstance(Clone)/vipPrivilegeCtrl/tipTextLabel"));
        city.Click("DailyInstance(Clone)/scrollView/instanceItemGrid/0");
        city.Click("DailyInstanceChoice(Clone)/scrollView/instanceItemGrid/0");
        Assert.Equal(StormLocalization.Get("DailyInstance_Tip_1"), city.Text("DailyInstanceChoice(Clone)/titleLabel"));
        city.Click("DailyInstanceChoice(Clone)/challegeBtn");
        Assert.Equal(StormLocalization.Get("DailyInstanceChallegeLess"), city.Text("UILogPanel/logText"));
        city.Click("UILogPanel/OKBtn");
        city.Click("DailyInstanceChoice(Clone)/btnClose");
        Assert.Equal(stamina, city.Role.Physical.physical);
    }

    [Fact]
    public void B_ATryIsBoughtForTheDiamondsOfTheResetRow()
    {
        long diamond = city.Role.Res.diamond;
        Send("DailyInstance(Clone)/challegeTimesGroup/btnAdd");
        Assert.True(city.Screen.Until("UIDailyBuyChallege(Clone)/btnOk"), city.Screen.Tree());
        city.Screen.Frames(30);
        Assert.Equal("VIP1可多购买1次", city.Text("UIDailyBuyChallege(Clone)/vipPrivilegeTipCtrl/tipTextLabel"));
        Send("UIDailyBuyChallege(Clone)/btnOk");
        city.Until(() => city.Text("challegeTimesGroup/challegeTimesLabel") == "[5eff19]1[-]");
        Assert.Equal(diamond - 20, city.Role.Res.diamond);
        Assert.Equal(1, WarDaily.Left(city.Role));
    }

    [Fact]
    public void C_AKillRunIsRewardedByItsKillsAndUsesATry()
    {
        long gold = city.Role.Res.gold;
        int stamina = city.Role.Physical.physical;
        city.Click("DailyInstance(Clone)/scrollView/instanceItemGrid/0");
        city.Click("DailyInstanceChoice(Clone)/scrollView/instanceItemGrid/0");
        city.Click("DailyInstanceChoice(Clone)/challegeBtn");
        Assert.True(city.Screen.Until("UIPostedPanel/btnFighting", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        foreach (string slot in new[] { "0 No Hero", "1 No Hero" })
        {
            Assert.True(city.Screen.Until(slot), city.Screen.Tree());
            Player.Commands.Tap(city.Screen.Find(slot));
            city.Click("heroGrid/0");
        }
        city.Click("UIPostedPanel/btnFighting");
        Assert.True(city.Screen.Until("DailyResultPanel(Clone)/challegeTimesGroup/lblRefightTimes", 120), city.Screen.Tree());
        // Three kills: 100 gold each by the Reward row, and 200 by the Bonus row passed at two.
        Assert.True(city.Screen.Until("awardGrid/awardItem(Clone)"), city.Screen.Tree());
        Assert.Equal(gold + 500, city.Role.Res.gold);
        Assert.Equal(stamina - 6, city.Role.Physical.physical);
        Assert.Equal(0, WarDaily.Left(city.Role));
        Assert.Equal("[ff1f00]0[-]", city.Text("DailyResultPanel(Clone)/challegeTimesGroup/lblRefightTimes"));
        Assert.NotNull(city.Screen.Find("DailyResultPanel(Clone)/refightGrayBtn"));

        // Back in the city the daily instance panel is open again.
        city.Click("DailyResultPanel(Clone)/okBtn");
        Assert.True(city.Screen.Until("DailyInstance(Clone)/challegeTimesGroup/btnAdd", 60), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());
        city.Idle();
        city.Until(() => city.Text("challegeTimesGroup/challegeTimesLabel") == "[ff1f00]0[-]");
    }

    [Fact]
    public void D_NoMoreTriesAreBoughtThanTheVipRowAllows()
    {
        long diamond = city.Role.Res.diamond;
        Send("DailyInstance(Clone)/challegeTimesGroup/btnAdd");
        Assert.Null(city.Screen.Find("UIDailyBuyChallege(Clone)/btnOk"));
        Assert.Equal(1, WarDaily.Of(city.Role).Bought);
        Assert.Equal(diamond, city.Role.Res.diamond);
        city.Click("DailyInstance(Clone)/btnClose");
    }

    [Fact]
    public void E_ABossRunIsRewardedByTheDamageItsHeroesDealt()
    {
        // A new day's two tries.
        WarDaily.Of(city.Role).Used = WarDaily.Of(city.Role).Bought = 0;
        long gold = city.Role.Res.gold;
        city.Click("SceneUIPanelCity/CityKunLunMirror");
        city.Until(() => city.Screen.Find("challegeTimesGroup/challegeTimesLabel")?.GetComponent<UILabel>().text == "[5eff19]2[-]");
        Assert.Equal("昆仑镜·首领", city.Text("DailyInstance(Clone)/scrollView/instanceItemGrid/1/nameLabel"));
        Run(1, 0);
        // The boss crossed the field with 60-70% of its life taken: 6 x 50 gold by the Reward row and
        // 300 by the Bonus row passed at half, as the battle panel counted them.
        EnemyAI boss = LevelManagerBattle.instance.bossAI;
        Assert.InRange((long)boss.actorInfo.curHp, 901, 1200);
        Assert.Equal(3000, (long)boss.actorInfo.maxHp);
        Assert.Equal("600", city.Text("UIBattlePanel(Clone)/uiDaily/labelScore"));
        Assert.True(city.Screen.Until("awardGrid/awardItem(Clone)"), city.Screen.Tree());
        Assert.Equal(gold + 600, city.Role.Res.gold);
        Assert.Equal(1, WarDaily.Left(city.Role));
        Back();
    }

    [Fact]
    public void F_AProtectRunWithTheNpcUnharmedGetsTheWholeReward()
    {
        long gold = city.Role.Res.gold;
        // The easy stage (opens at level 1) comes after the hard one (level 30).
        Run(2, 1);
        NpcAI npc = LevelManagerBattle.instance.npcAI;
        Assert.Equal(104, npc.heroTemp.heroID);
        Assert.Equal((long)npc.actorInfo.maxHp, (long)npc.actorInfo.curHp);
        Assert.True(LevelManagerBattle.isBattleWin);
        Assert.Equal(StormLocalization.Get("DailyInstance_Target_3"), city.Text("UIBattlePanel(Clone)/uiDaily/labelTarget"));
        Assert.Equal("800", city.Text("UIBattlePanel(Clone)/uiDaily/labelScore"));
        Assert.True(city.Screen.Until("awardGrid/awardItem(Clone)"), city.Screen.Tree());
        Assert.Equal(gold + 800, city.Role.Res.gold);
        Assert.Equal(0, WarDaily.Left(city.Role));
        Back();
    }

    [Fact]
    public void G_AProtectRunWhoseNpcIsKilledIsLostWithoutReward()
    {
        WarDaily.Of(city.Role).Used--;
        long gold = city.Role.Res.gold;
        city.Until(() => city.Text("challegeTimesGroup/challegeTimesLabel") == "[5eff19]1[-]");
        Run(2, 0);
        // The hard stage's ranged 镜中妖将 shoots 关羽 down before the heroes' towers.
        Assert.Equal(0, (long)LevelManagerBattle.instance.npcAI.actorInfo.curHp);
        Assert.False(LevelManagerBattle.isBattleWin);
        Assert.Equal("0", city.Text("UIBattlePanel(Clone)/uiDaily/labelScore"));
        Assert.Null(city.Screen.Find("awardGrid/awardItem(Clone)"));
        Assert.Equal(gold, city.Role.Res.gold);
        Assert.Equal(0, WarDaily.Left(city.Role));
        Assert.Equal("[ff1f00]0[-]", city.Text("DailyResultPanel(Clone)/challegeTimesGroup/lblRefightTimes"));
        Back();
        city.Click("DailyInstance(Clone)/btnClose");
    }
}

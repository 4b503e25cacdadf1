using Servers.Game;
using Xunit;

// The infinite tower: the CityInfiniteTower building's entrance loads the tower's scene with
// InfiniteTowerPanel; an attribute is picked, the floor's three stages are fought on the server and
// replayed, the floor's star rewards shown; the floor reward is claimed once from the ranking panel;
// the treasure is bought; a lost floor is reset, and the floor cleared with full stars swept.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class InfiniteTowerTests : IClassFixture<InCity>
{
    private readonly InCity game;

    public InfiniteTowerTests(InCity game)
    {
        this.game = game;
    }

    private void Fight(int stage, string difficulty)
    {
        game.Until(() => game.Screen.Find("levelCtrlGroup/level" + stage + "/canChallenge") != null);
        game.Click("levelCtrlGroup/level" + stage);
        string power = game.Text("InfiniteTowerChooseDifficultyPanel/" + difficulty + "/" + difficulty.ToLower() + "RecommondPower");
        game.Click("InfiniteTowerChooseDifficultyPanel/" + difficulty + "/btnChallenge");
        Assert.True(game.Screen.Until("PVPResultPanel/backBtn", 120), game.Screen.Tree());
        // The enemy power of the fight is the one the panel showed for this stage and difficulty.
        Assert.Equal(power, PvpDataCenter.enemyPower.ToString());
    }

    private void Back()
    {
        game.Click("PVPResultPanel/backBtn");
        game.Until(() => !LoadingManager.IsLoading() && game.Screen.Find("InfiniteTowerPanel/scores") != null);
    }

    [Fact]
    public void A_TheFirstFloorIsClimbedAtTheHardestDifficulty()
    {
        game.Click("CityInfiniteTower");
        game.Click("CompetitiveEntranceUIpanel/scrollView/grid/0");
        game.Until(() => game.Screen.Find("InfiniteTowerPanel/chooseAttributePage/item0") != null);
        Assert.Equal("第1层", game.Text("floorTitleGroup/floorNumber"));
        Assert.Equal("第1关 青锋剑客", game.Text("levelCtrlGroup/level1/bossName"));

        // The first pick is free; the lineup is the arena's.
        game.Click("chooseAttributePage/item0");
        game.Until(() => game.Text("InfiniteTowerPanel/attributeAddition") == "生命 [8ffe4c]+5%[-]...");
        game.Click("levelCtrlGroup/level1");
        Assert.Equal("3", game.Text("InfiniteTowerChooseDifficultyPanel/C/cStarNum"));
        game.Click("InfiniteTowerChooseDifficultyPanel/btnEmbattle");
        game.Click("ArenaLineUpPanel/btnAuto");
        game.Click("ArenaLineUpPanel/btnSave");
        game.Click("ArenaLineUpPanel/btnClose");
        game.Until(() => ArenaDataCenter.GetMyFormation().Count == 3);

        long gold = game.Role.Res.gold;
        int diamond = game.Role.Res.diamond;
        game.Click("InfiniteTowerChooseDifficultyPanel/C/btnChallenge");
        Assert.True(game.Screen.Until("PVPResultPanel/backBtn", 120), game.Screen.Tree());
        Assert.NotNull(game.Screen.Find("PVPResultPanel/winOBJ"));
        Assert.Contains("lblNumber \"3000\"", game.Screen.Tree());
        Back();
        Fight(2, "C");
        Back();
        Fight(3, "C");
        Back();

        // The floor's 9 stars pay its three star tiers; the second floor is next.
        game.Until(() => game.Screen.Find("CommonRewardPanel/labelTipText") != null);
        Assert.Equal("第1层通关，共获得9星", game.Text("CommonRewardPanel/labelTipText"));
        Assert.Equal(gold + 3000 * 3 + 12000, game.Role.Res.gold);
        Assert.Equal(diamond + 60, game.Role.Res.diamond);
        Assert.Equal("第2层", game.Text("floorTitleGroup/floorNumber"));
        Assert.Equal("9", game.Text("scores/bestScoresInHistory"));
        game.Click("CommonRewardPanel/btnClose");

        // The next floor's pick costs stars now.
        game.Click("chooseAttributePage/item2");
        game.Until(() => game.Text("scores/availableStars") == "3");
        game.Click("InfiniteTowerPanel/btnCurFloorAward");
        Assert.Equal("0", game.Text("InfiniteTowerAwardsPreviewPanel/starCount"));
        Assert.NotNull(game.Screen.Find("InfiniteTowerAwardsPreviewPanel/tierA/notGot"));
        game.Click("InfiniteTowerAwardsPreviewPanel/btnClose");
    }

    [Fact]
    public void B_TheFloorRewardIsTakenOnce()
    {
        game.Click("InfiniteTowerPanel/btnRank");
        game.Until(() => game.Screen.Find("ClimbRankingPanel/rankPage/rankView/grid/0/starLabel") != null);
        Assert.Equal("9", game.Text("rankView/grid/0/starLabel"));
        game.Click("ClimbRankingPanel/tabCtrl/tabFloorReward");
        Assert.Equal("历史最高通关：第1层", game.Text("floorRewardPage/labelMaxFloor"));
        Assert.NotNull(game.Screen.Find("floorRewardView/grid/1/substandardBtn"));

        int diamond = game.Role.Res.diamond;
        game.Click("floorRewardView/grid/0/getBtn");
        game.Until(() => game.Screen.Find("floorRewardView/grid/0/gotBtn") != null);
        Assert.Equal(diamond + 20, game.Role.Res.diamond);
        game.Click("CommonRewardPanel/btnClose");

        // Taken twice (sent past the hidden button): refused.
        ClimbCGMessage.CG_Pass_Reward(1);
        game.Until(() => game.Screen.Tree().Contains("该层奖励已领取"));
        game.Click("UILogPanel/OKBtn");
        Assert.Equal(diamond + 20, game.Role.Res.diamond);
        game.Click("ClimbRankingPanel/btnClose");
    }

    [Fact]
    public void C_TheTreasureIsBoughtOnce()
    {
        long gold = game.Role.Res.gold;
        int diamond = game.Role.Res.diamond;
        game.Click("InfiniteTowerPanel/infiniteTreasureBtn");
        Assert.Equal("80", game.Text("infiniteTreasurePage/curPrice"));
        game.Click("infiniteTreasurePage/buyBtn");
        game.Until(() => game.Screen.Find("infiniteTreasurePage/purchasedBtn") != null);
        Assert.Equal(gold + 50000, game.Role.Res.gold);
        Assert.Equal(diamond - 80, game.Role.Res.diamond);
        game.Click("infiniteTreasurePage/btnClose");
    }

    [Fact]
    public void D_TheHiddenFloorOpenedByNineStarsIsFoughtOnce()
    {
        int diamond = game.Role.Res.diamond;
        game.Click("InfiniteTowerPanel/mysteriousFloorBtn");
        Assert.Equal("30", game.Text("mysteriousFloorPage/award0/lblNumber"));
        game.Click("mysteriousFloorPage/btnChallenge");
        Assert.True(game.Screen.Until("PVPResultPanel/backBtn", 120), game.Screen.Tree());
        Assert.NotNull(game.Screen.Find("PVPResultPanel/winOBJ"));
        Back();
        Assert.Equal(diamond + 30, game.Role.Res.diamond);
        Assert.Null(game.Screen.Find("InfiniteTowerPanel/mysteriousFloorBtn"));

        // The hidden floor's intro plays after the treasure's (the code shows one at a time).
        game.Until(() => game.Screen.Find("OpenFunctionPanel/ctrlRoot/funcName") != null);
        Assert.Equal("神秘试炼", game.Text("OpenFunctionPanel/ctrlRoot/funcName"));
        game.Click("OpenFunctionPanel/ctrlRoot");
        // Its last effect ends on the wall clock (TimerSchedule), a second later.
        for (int i = 0; i < 200 && game.Screen.Find("OpenFunctionPanel") != null; i++)
        {
            System.Threading.Thread.Sleep(20);
            game.Screen.Frames(1);
        }
        Assert.Null(game.Screen.Find("OpenFunctionPanel"));

        // One try: a second is refused.
        ClimbCGMessage.CG_Dekaron_HiddenPass();
        game.Until(() => game.Screen.Tree().Contains("该关卡暂时无法挑战"));
        game.Click("UILogPanel/OKBtn");
    }

    [Fact]
    public void E_ALostFloorIsResetAndTheFullStarFloorSwept()
    {
        Fight(1, "A");
        Assert.NotNull(game.Screen.Find("PVPResultPanel/loseOBJ"));
        Back();
        Assert.Equal("第2层挑战失败，请重置后再来", game.Text("failedTip/failedTipText"));
        Assert.Equal("1/1", game.Text("resetGroup/resetTimes"));

        int diamond = game.Role.Res.diamond;
        game.Click("resetGroup/enabledResetBtn");
        game.Click("UILogPanel/OKBtn");
        game.Until(() => game.Screen.Find("floorTitleGroup/floorNumber")?.GetComponent<UILabel>().text == "第1层");
        Assert.Equal(diamond - 20, game.Role.Res.diamond);
        Assert.NotNull(game.Screen.Find("sweepGroup/btnSweep"));

        // The new round's first pick is free again. The floor fought before may skip its replay.
        game.Click("chooseAttributePage/item1");
        game.Until(() => game.Text("InfiniteTowerPanel/attributeAddition") == "攻击 [8ffe4c]+5%[-]...");
        game.Click("levelCtrlGroup/level1");
        game.Click("InfiniteTowerChooseDifficultyPanel/C/btnChallenge");
        game.Until(() => game.Screen.Find("PVPPanel/labelSkip")?.GetComponent<UILabel>().text == "跳过");
        game.Click("PVPPanel/btnSkip");
        Assert.True(game.Screen.Until("PVPResultPanel/backBtn", 10), game.Screen.Tree());
        Back();

        // The floor cleared with 9 stars: its other stages are swept at the hardest difficulty and
        // pay the star tiers not reached yet.
        long gold = game.Role.Res.gold;
        game.Click("sweepGroup/btnSweep");
        game.Until(() => game.Screen.Find("sweepResultPage/btnOk") != null);
        Assert.Equal("第二关", game.Text("sweepResultPage/award0/levelTitle"));
        Assert.Equal("3000", game.Text("sweepResultPage/award0/awardACount"));
        Assert.Null(game.Screen.Find("sweepResultPage/award2"));
        Assert.Equal(gold + 3000 * 2 + 10000, game.Role.Res.gold);
        game.Click("sweepResultPage/btnOk");
        game.Until(() => game.Text("floorTitleGroup/floorNumber") == "第2层");
        game.Until(() => game.Screen.Find("chooseAttributePage/tip1/availableStars")?.GetComponent<UILabel>().text == "9");
        Assert.Equal(9, Climb.Of(game.Role).CurrentStar);
    }

    [Fact]
    public void F_TheTowerIsLeftForTheCity()
    {
        game.Click("InfiniteTowerPanel/btnClose");
        game.Until(() => !LoadingManager.IsLoading() && game.Screen.Find("CompetitiveEntranceUIpanel/lblTitle") != null);
        Assert.Equal("无尽之塔", game.Text("CompetitiveEntranceUIpanel/lblTitle"));
    }
}

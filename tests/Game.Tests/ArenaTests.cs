using System.Linq;
using Servers.Game;
using UnityEngine;
using Xunit;

// The arena and the PvP replay: the CityArena building, the ranking, the defence
// lineup (reordered by a drag), a challenge fought on the server and replayed to its result, a stored record watched again.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ArenaTests : IClassFixture<InCity>
{
    private static readonly long Fiora = 900006;
    private readonly InCity game;

    public ArenaTests(InCity game)
    {
        this.game = game;
    }

    [Fact]
    public void A_ChallengeOfTheWeakestRivalWonIsReplayedAndSwapsTheRanks()
    {
        // The role's heroes as a new role has them: the last-ranked rival is met below their power.
        game.Click("CityArena");
        game.Click("CompetitiveEntranceUIpanel/scrollView/grid/0");
        game.Until(() => game.Screen.Find("ArenaPanel/curRank")?.GetComponent<UILabel>().text == "7");
        Assert.Equal("[A]Aldric", game.Text("playerSuperGrid/0/labelPlayerName"));

        game.Click("ArenaPanel/btnFormation");
        game.Click("ArenaLineUpPanel/btnAuto");
        // The first hero dragged onto the third slot swaps with its hero; the server keeps the saved order.
        string first = game.Text("upHero1/heroPortait/heroName"), third = game.Text("upHero3/heroPortait/heroName");
        Assert.True(UICamera.Drag(game.Screen.Find("upHero1"), game.Screen.Find("upHero3")));
        Assert.Equal(third, game.Text("upHero1/heroPortait/heroName"));
        Assert.Equal(first, game.Text("upHero3/heroPortait/heroName"));
        long[] order = game.Screen.Find("ArenaLineUpPanel/upHeroes").GetComponentsInChildren<ArenaUpHeroItemCtrl>().Where(u => u.thisHeroData != null).Select(u => u.thisHeroData.heroServerData.key).ToArray();
        game.Click("ArenaLineUpPanel/btnSave");
        game.Click("ArenaLineUpPanel/btnClose");
        game.Until(() => ArenaDataCenter.GetMyFormation().Count == 3);
        Assert.Equal(order, Arena.LineupOf(game.Role).Select(h => h.key));

        int energy = game.Role.Physical.energy;
        ArenaPlayerListItem fiora = game.Screen.Find("ArenaPanel/scrollPanel/playerSuperGrid").GetComponentsInChildren<ArenaPlayerListItem>().Single(i => i.playerInfo.roleKey == Fiora);
        game.Click("playerSuperGrid/" + fiora.name + "/challengeBtn");

        // The fight plays out in the PvP scene, pair by pair, and ends in the result panel.
        game.Until(() => game.Screen.Find("PVPPanel") != null);
        Assert.True(game.Screen.Until("PVPResultPanel/backBtn", 60), game.Screen.Tree());
        Assert.NotNull(game.Screen.Find("PVPResultPanel/winOBJ"));
        Assert.Equal(6, Arena.RankOf(game.Role));
        Assert.Equal(7, Arena.Of(game.Role.Server).Ranked.IndexOf(Fiora) + 1);
        Assert.Equal(energy - StaticDataCenter.GetConstVO().energyConsumption, game.Role.Physical.energy);

        // Back in the arena with the new rank and the rise (when the ranking's reply reaches the
        // panel before it opens, the rise shows at the arena's next opening).
        game.Click("PVPResultPanel/backBtn");
        game.Until(() => game.Screen.Find("ArenaPanel/curRank")?.GetComponent<UILabel>().text == "6");
        game.Screen.Frames(10);
        if (game.Screen.Find("ArenaRankUpPanel") == null)
        {
            game.Click("ArenaPanel/btnClose");
            game.Until(() => !LoadingManager.IsLoading() && game.Screen.Find("CityArena") != null);
            game.Click("CityArena");
            game.Click("CompetitiveEntranceUIpanel/scrollView/grid/0");
        }
        game.Until(() => game.Screen.Find("ArenaRankUpPanel") != null);
        Assert.Equal("6", game.Text("ArenaRankUpPanel/labelMyRank"));
        Assert.Equal("7", game.Text("ArenaRankUpPanel/labelEnemyRank"));
        game.Click("ArenaRankUpPanel/btnOk");
        game.Until(() => game.Screen.Find("ArenaPanel/breakRecordTip") != null);
        Assert.Equal("10", game.Text("breakRecordTip/labelDiamondCount"));
    }

    [Fact]
    public void B_ChallengesPastTheClientAreRefused()
    {
        // Too little energy: the client would offer to buy it; past that, the server refuses.
        int energy = game.Role.Physical.energy;
        game.Role.Physical.energy = 0;
        ArenaCGMessage.CG_Challenge_Arena(Fiora);
        game.Until(() => game.Screen.Tree().Contains("精力不足"));
        game.Click("UILogPanel/OKBtn");
        game.Role.Physical.energy = energy;

        // A role that is not in the arena.
        ArenaCGMessage.CG_Challenge_Arena(123);
        game.Until(() => game.Screen.Tree().Contains("该玩家不存在"));
        game.Click("UILogPanel/OKBtn");
        Assert.Equal(6, Arena.RankOf(game.Role));
    }

    [Fact]
    public void C_StoredRecordIsWatchedAgain()
    {
        PvpCGMessage.CG_PVP_Battle_Report(99);
        game.Until(() => game.Screen.Tree().Contains("该战报已不存在"));
        game.Click("UILogPanel/OKBtn");

        PvpCGMessage.CG_PVP_Battle_Report(1);
        Assert.True(game.Screen.Until("PVPResultPanel/pvpReportOBJ/btnBack", 60), game.Screen.Tree());
        Assert.Equal(game.Role.Info.name, game.Text("pvpVSInfoCtrl/otherInfo/labelName"));
    }
}

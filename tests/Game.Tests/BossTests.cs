using System;
using System.Linq;
using Servers.Game;
using UnityEngine;
using Xunit;

// The world boss: the CityGuillotineForMonsters building, attacks replayed as PvP fights
// whose damage comes off the server's boss, the damage ranking, attempts bought, the boss's hours.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class BossTests : IClassFixture<InCity>
{
    private readonly InCity game;

    public BossTests(InCity game)
    {
        this.game = game;
        // Tomorrow: the city's entry has asked for today's boss at the real time, which may be past its hours.
        game.Role.Server.ClockShift = DateTime.Today.AddDays(1).AddHours(12) - DateTime.Now;
    }

    private void Shows(string path, string text) => game.Until(() => game.Screen.Find(path)?.GetComponent<UILabel>().text == text);

    private void Attack()
    {
        game.Click("WorldBossUIPanel/btnFight");
        Assert.True(game.Screen.Until("WorldBossResultPanel", 60), game.Screen.Tree());
    }

    [Fact]
    public void A_AnAttacksDamageComesOffTheBossAndShowsInTheRanking()
    {
        game.Click("CityGuillotineForMonsters");
        Shows("WorldBossUIPanel/lblTodayCanFightTimes", "3/3");
        game.Click("WorldBossUIPanel/btnChangeTeam");
        game.Click("ArenaLineUpPanel/btnAuto");
        game.Click("ArenaLineUpPanel/btnSave");
        game.Click("ArenaLineUpPanel/btnClose");
        game.Until(() => Arena.LineupOf(game.Role).Count == 3);
        long gold = game.Role.Res.gold;

        Attack();
        Boss.Day day = Boss.Today(game.Role.Server);
        long hurt = day.Hurt[game.Role.Info.roleKey];
        Assert.True(hurt > 0 && day.Hp == day.MaxHp - day.Hurt.Values.Sum());
        Assert.Equal(gold + hurt / 10, game.Role.Res.gold);
        Assert.True(game.Screen.Until("rewardPanel/okBtn", 30), game.Screen.Tree());

        // Back at the boss: two attempts left, the damage in the ranking.
        game.Click("rewardPanel/okBtn");
        game.Until(() => game.Screen.Find("WorldBossUIPanel/rankScroll/gridRank/0") != null);
        Shows("WorldBossUIPanel/lblTodayCanFightTimes", "2/3");
        Assert.Equal(MUtils.FormatNumber(hurt), game.Text("gridRank/0/lblAward"));
        Assert.Equal(game.Role.Info.name, game.Text("gridRank/0/lblName"));
    }

    [Fact]
    public void B_AttemptsUsedUpAreBoughtWithDiamonds()
    {
        Boss.Attempts attempts = game.Role.State<Boss.Attempts>();
        attempts.Used = 3;
        BossCGMessage.CG_Get_BossList();
        game.Click("WorldBossUIPanel/btnBuyTimes");
        int diamonds = game.Role.Res.diamond;
        game.Until(() => game.Screen.Find("WorldBossUIPanel/btnFight") != null);
        Shows("WorldBossUIPanel/lblTodayCanFightTimes", "1/3");
        Assert.Equal(1, attempts.Bought);

        // The VIP row allows one a day: a second is refused.
        attempts.Used = 4;
        BossCGMessage.CG_Buy_BattleCount();
        game.Until(() => game.Screen.Tree().Contains("今日购买次数已用完"));
        game.Click("UILogPanel/OKBtn");
    }

    [Fact]
    public void C_TheKillingBlowShowsTheKillPanelAndTheBossIsGone()
    {
        // Ten seconds before the close the other roles' attacks have left the boss little hp: a new role's blow falls it.
        game.Role.State<Boss.Attempts>().Used = 0;
        game.Role.Server.ClockShift = DateTime.Today.AddDays(1).AddHours(13).AddSeconds(-10) - DateTime.Now;
        BossCGMessage.CG_Get_BossList();
        Attack();
        Assert.True(game.Screen.Until("killPanel/okBtn", 30), game.Screen.Tree());
        Assert.Equal(0, Boss.Today(game.Role.Server).Hp);

        game.Click("killPanel/okBtn");
        Shows("WorldBossUIPanel/lblRemainBlood", "0%");
        Assert.Null(game.Screen.Find("WorldBossUIPanel/btnFight"));
        BossCGMessage.CG_Boss_battle(1);
        game.Until(() => game.Screen.Tree().Contains("世界首领尚未出现"));
        game.Click("UILogPanel/OKBtn");
    }

    [Fact]
    public void D_OutsideItsHoursTheBossCannotBeAttacked()
    {
        game.Role.Server.ClockShift = DateTime.Today.AddDays(2).AddHours(10) - DateTime.Now;
        BossCGMessage.CG_Get_BossList();
        Shows("WorldBossUIPanel/lblRemainBlood", "100%");
        Assert.Null(game.Screen.Find("WorldBossUIPanel/btnFight"));
        BossCGMessage.CG_Boss_battle(1);
        game.Until(() => game.Screen.Tree().Contains("世界首领尚未出现"));
        game.Click("UILogPanel/OKBtn");
    }
}

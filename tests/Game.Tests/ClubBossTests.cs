/*
 * Drives the club boss through the client's UI against the in-process server. All five tests share
 * one InCity fixture and run in name order, so each picks up the club, boss hp, lineup and attempt
 * counts the previous one left. Test A creates the club and saves the lineup that the later
 * attacks use. C and E set attempts and hp directly on the server objects, then resend the data
 * request so the panel redraws from them. The server clock is moved through ClockShift, and E sets
 * it back to zero at its end.
 */
using System;
using Servers.Game;
using UnityEngine;
using Xunit;

// The club boss: from the club scene's ClubInstance building and its entrance list, attacks
// in the boss's hours replayed as PvP fights whose damage comes off the club's boss, the rankings,
// attempts used up and bought.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ClubBossTests : IClassFixture<InCity>
{
    private readonly InCity city;

    public ClubBossTests(InCity city) => this.city = city;

    /// <summary>
    /// Root of every boss panel path; Unity names an instantiated prefab with the "(Clone)" suffix.
    /// </summary>
    private const string Panel = "ClubBossPanel(Clone)/";

    private void Type(string path, string text)
    {
        // The failure message is the screen tree, so a timeout shows what was on screen instead of
        // the missing input.
        Assert.True(city.Screen.Until(path), city.Screen.Tree());
        UICamera.Type(city.Screen.Find(path), text);
    }

    /// <summary>
    /// A missing object gives null, which never equals the text, so the wait keeps polling instead
    /// of throwing.
    /// </summary>
    private void Shows(string path, string text) => city.Until(() => city.Screen.Find(path)?.GetComponent<UILabel>().text == text);

    /// <summary>
    /// False both when the object is missing and when it or any parent is inactive.
    /// </summary>
    private bool Shown(string path) => city.Screen.Find(path)?.activeInHierarchy == true;

    /// <summary>
    /// Sends a request the server should turn down, then checks the notice text exactly.
    /// </summary>
    private void Refused(Action send, string notice)
    {
        send();
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") != null);
        Assert.Equal(notice, city.Text("UILogPanel(Clone)/logText"));
        city.Click("UILogPanel(Clone)/OKBtn");
        // Waiting for the log panel to close keeps the next step from finding this stale panel.
        city.Until(() => city.Screen.Find("UILogPanel(Clone)") == null);
    }

    /// <summary>The server's clock at that hour of today, the client's following it.</summary>
    private void ServerTime(double hours)
    {
        // The shift is the gap from now to that hour today; asking for 20.5 at 09:00 gives a shift
        // of +11.5 hours.
        city.Role.Server.ClockShift = DateTime.Today.AddHours(hours) - DateTime.Now;
        // 0.02 of an hour is 72 seconds, the slack allowed before the client's view of server time
        // counts as arrived.
        city.Until(() => Math.Abs(SystemDataCenter.GetServerDateTime().TimeOfDay.TotalHours - hours) < 0.02);
    }

    [Fact]
    public void A_AnAttackInTheBossHoursTakesItsDamageOffTheClubsBoss()
    {
        // 20.5 is 20:30, inside the 20:00~21:00 opening checked below, so the attack is allowed.
        ServerTime(20.5);
        city.Click("CityClub");
        city.Click("ClubAddUIPanel(Clone)/btnCreate");
        Type("ClubCreateUIPanel(Clone)/inputName", "Boss Hall");
        Type("ClubCreateUIPanel(Clone)/inputMark", "BH");
        city.Click("ClubCreateUIPanel(Clone)/btnOK");
        city.Click("UILogPanel(Clone)/OKBtn");
        Assert.True(city.Screen.Until("ClubMainUIPanel(Clone)", 30), city.Screen.Tree());
        city.Until(() => !LoadingManager.IsLoading());

        city.Click("ClubInstance");
        city.Click("ClubCompetitiveEntranceUIpanel(Clone)/scrollView/grid/0");
        Shows(Panel + "bossHpRateLabel", "100%");
        Assert.Equal("铡刀妖王", city.Text(Panel + "bossNameLabel"));
        Assert.Equal("20:00~21:00", city.Text(Panel + "openTimeLabel"));
        Assert.Equal("3", city.Text(Panel + "bom/challengeTimesLabel"));
        Assert.True(Shown(Panel + "right/rank/signOfHaveData"));
        // Taken before the fight so the 5000 gold reward can be checked exactly.
        long gold = city.Role.Res.gold;

        // The lineup button sets the arena lineup that fights the boss.
        city.Click(Panel + "bom/btnTeam");
        city.Click("ClubArenaLineUpPanel(Clone)/btnAuto");
        city.Click("ClubArenaLineUpPanel(Clone)/btnSave");
        city.Click("ClubArenaLineUpPanel(Clone)/btnClose");
        // The challenge needs the saved three-hero lineup on the server before it is sent.
        city.Until(() => Arena.LineupOf(city.Role).Count == 3);
        city.Click(Panel + "bom/btnChallenge");
        Assert.True(city.Screen.Until("ClubBossResultPanel(Clone)/rewardPanel/okBtn", 60), city.Screen.Tree());
        ClubBoss.Boss boss = ClubBoss.Of(city.Role.Server, Club.ClubOf(city.Role));
        long hurt = boss.Hurt[city.Role.Info.roleKey];
        // Only this role has attacked this club's boss, so the hp lost equals its recorded damage.
        Assert.True(hurt > 0 && boss.Hp == boss.MaxHp - hurt);
        Assert.Equal(gold + 5000, city.Role.Res.gold);
        Assert.Equal(20, Club.MemberOf(city.Role).Cur);
        // Integer division truncates: Hp 7350 of MaxHp 10000 shows as 73%.
        Assert.Equal((boss.Hp * 100 / boss.MaxHp) + "%", city.Text("ClubBossResultPanel(Clone)/rewardPanel/lblLeftBlood"));
        // One of the three attempts is used, leaving 2.
        Assert.Equal("2", city.Text("ClubBossResultPanel(Clone)/rewardPanel/lblLeftFightTimes"));

        // Back in the club scene the boss shows the hp left and the role's damage.
        city.Click("ClubBossResultPanel(Clone)/rewardPanel/okBtn");
        Shows(Panel + "bossHpRateLabel", (boss.Hp * 100 / boss.MaxHp) + "%");
        Assert.Equal("2", city.Text(Panel + "bom/challengeTimesLabel"));
        Assert.Equal(hurt.ToString(), city.Text(Panel + "countDamageLabel"));
        Assert.Equal(city.Role.Info.name, city.Text(Panel + "right/rank/name0"));
    }

    [Fact]
    public void B_TheRankingsListTheMembersDamageAndTheClubsBosses()
    {
        // Damage is read from the server because the fight's outcome is not fixed by the test.
        long hurt = ClubBoss.Of(city.Role.Server, Club.ClubOf(city.Role)).Hurt[city.Role.Info.roleKey];
        city.Click(Panel + "right/btnShowDetail");
        Shows("ClubBossPlayerRankingPanel(Clone)/rankLabel", "1");
        Assert.Equal(hurt.ToString(), city.Text("ClubBossPlayerRankingPanel(Clone)/scroll/rankGrid/0/JiFenLabel"));
        // The role has attacked once, in test A.
        Assert.Equal("1", city.Text("ClubBossPlayerRankingPanel(Clone)/scroll/rankGrid/0/DareNumLabel"));
        city.Click("ClubBossPlayerRankingPanel(Clone)/btnClose");

        // The clubs whose bosses lost the most hp come first: the other clubs' members have fought theirs for half the hours.
        int clubs = Club.Of(city.Role.Server).Count;
        city.Click(Panel + "right/btnClubRank");
        // The count includes the new club, which holds the last row because its boss lost the
        // least hp.
        Shows("ClubBossClubRankingPanel(Clone)/rankLabel", clubs.ToString());
        Assert.Equal("Boss Hall", city.Text("ClubBossClubRankingPanel(Clone)/scroll/rankGrid/" + (clubs - 1) + "/nameLabel"));
        Assert.Equal(clubs, city.Screen.Find("ClubBossClubRankingPanel(Clone)/scroll/rankGrid").transform.childCount);
        city.Click("ClubBossClubRankingPanel(Clone)/btnClose");
    }

    [Fact]
    public void C_WithNoAttemptsLeftTheAttackIsRefusedAndAttemptsAreBought()
    {
        // The Attempts object is the server's own, so setting Used to 3 spends all three without
        // fighting.
        ClubBoss.Attempts attempts = ClubBoss.AttemptsOf(city.Role);
        attempts.Used = 3;
        // Resending the data request makes the panel redraw from the changed attempts.
        ClubCGMessage.CG_CLUBBOSS_DATA(city.Role.Info.clubId, true);
        Shows(Panel + "bom/challengeTimesLabel", "0");
        Assert.False(Shown(Panel + "bom/btnChallenge"));
        Assert.Equal("3/3", city.Text(Panel + "bom/buyTime/btnBuyTimes/have/BuytimeLabel"));
        Assert.Equal("20", city.Text(Panel + "bom/buyTime/btnBuyTimes/have/BuytimeCostLabel"));
        Refused(() => ClubCGMessage.CG_CLUBBOSS_DARE(city.Role.Info.clubId, 1001, true), "今日挑战次数已用完");

        int diamonds = city.Role.Res.diamond;
        city.Click(Panel + "bom/buyTime/btnBuyTimes");
        Shows(Panel + "bom/challengeTimesLabel", "1");
        // One bought attempt costs the 20 shown on the buy label.
        Assert.Equal(diamonds - 20, city.Role.Res.diamond);
        Assert.True(Shown(Panel + "bom/btnChallenge"));

        // Past the constant row's count no more are sold.
        attempts.Bought = 3;
        Refused(() => ClubCGMessage.CG_BUY_DARE_NUM(city.Role.Info.clubId, true), "今日购买次数已用完");
    }

    [Fact]
    public void D_TheKillingBlowPaysTheKillRowAndTheBossIsGone()
    {
        // Raising every hero's stats makes this attack deal the boss's remaining hp.
        foreach (HeroAttributeBean hero in Heroes.Of(city.Role).List)
        {
            hero.attack = 50000;
            hero.hp = 500000;
        }
        int contribution = Club.MemberOf(city.Role).Cur;
        city.Click(Panel + "bom/btnChallenge");
        Assert.True(city.Screen.Until("ClubBossResultPanel(Clone)/killPanel/okBtn", 60), city.Screen.Tree());
        Assert.Equal(0, ClubBoss.Of(city.Role.Server, Club.ClubOf(city.Role)).Hp);
        // The kill adds 100 contribution on top of the usual 20 for an attack.
        Assert.Equal(contribution + 20 + 100, Club.MemberOf(city.Role).Cur);

        city.Click("ClubBossResultPanel(Clone)/killPanel/okBtn");
        Shows(Panel + "bossHpRateLabel", "0%");
        Assert.True(Shown(Panel + "IsKilledStatus"));
        Assert.False(Shown(Panel + "bom/btnChallenge"));
        Refused(() => ClubCGMessage.CG_CLUBBOSS_DARE(city.Role.Info.clubId, 1001, true), "门派BOSS尚未出现");
    }

    [Fact]
    public void E_OutsideItsHoursTheBossCannotBeAttacked()
    {
        // Attempts reset and the boss given hp, so only the hour can block the attack.
        ClubBoss.AttemptsOf(city.Role).Used = 0;
        ClubBoss.Of(city.Role.Server, Club.ClubOf(city.Role)).Hp = 1000;
        // 12:00 lies outside the 20:00~21:00 opening.
        ServerTime(12);
        ClubCGMessage.CG_CLUBBOSS_DATA(city.Role.Info.clubId, true);
        // The 6 comes from the attempt state test C left, with Used now back at 0.
        Shows(Panel + "bom/challengeTimesLabel", "6");
        Assert.False(Shown(Panel + "bom/btnChallenge"));
        Refused(() => ClubCGMessage.CG_CLUBBOSS_DARE(city.Role.Info.clubId, 1001, true), "门派BOSS尚未出现");
        // Sets the server clock back to real time.
        city.Role.Server.ClockShift = TimeSpan.Zero;
    }
}

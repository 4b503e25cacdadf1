using System;
using System.Collections.Generic;
using System.Linq;
using Servers.Game;
using Xunit;

// The cross-server contest on the game server's clock: the HUD's notice at level 31, the
// sign-up with a lineup, a bet, an audition round fought and replayed, its reward, the knockout, the
// day after's review and ranking, and the contest shop. The tests share one game and run in name order.
[TestCaseOrderer("StartTests+ByName", "Game.Tests")]
public class ContestTests : IClassFixture<InCity>
{
    private readonly InCity game;

    public ContestTests(InCity game)
    {
        this.game = game;
    }

    private void At(int days, int hour, int minute) => game.Role.Server.ClockShift = DateTime.Today.AddDays(days).AddHours(hour).AddMinutes(minute) - DateTime.Now;

    private Contest.Entrant Me => Contest.Advance(game.Role.Server).Entrants.FirstOrDefault(e => e.Role == game.Role);

    /// <summary>The entrant's name as the podium shows it: its club's flag before it.</summary>
    private string Shown(Contest.Entrant e) => SystemDataCenter.combineClubAndName(e.Name, Club.Having(game.Role.Server, e.Key)?.Flag);

    /// <summary>Time moves on while the panel is open; the city asks the contest's state again as it comes back, and the entrance opens the panel on it.</summary>
    private void ReopenAt(int days, int hour, int minute)
    {
        At(days, hour, minute);
        game.Click("CompetitionPanel/btnClose");
        game.Until(() => game.Screen.Find("CompetitionPanel") == null);
        game.Click("CityArena");
        game.Click("CompetitiveEntranceUIpanel/scrollView/grid/1");
        game.Until(() => game.Screen.Find("CompetitionPanel/tabCtrl") != null);
    }

    [Fact]
    public void A_SignUpFromTheHudWithALineup()
    {
        At(0, 12, 0);
        game.Role.AddExp(90000);
        game.Click("LevelUpNotepanel/okButton");
        game.Click("OpenNewFunctionPanel/ctrlRoot");
        game.Until(() => game.Screen.Find("OpenNewFunctionPanel") == null);
        game.Until(() => game.Screen.Find("competitionMainUICtrl/noticeLabel")?.GetComponent<UILabel>().text == "沙场报名中");
        game.Click("MainCityUIPanel/competitionMainUICtrl");

        // A sign-up without heroes, past the client's check: the server refuses it.
        ContestCGMessage.CG_ContestSignup(new List<ArenaEmbattleInfo>());
        game.Until(() => game.Screen.Tree().Contains("阵容须上阵1至5名武将"));
        game.Click("UILogPanel/OKBtn");
        Assert.Null(Me);

        game.Click("signUpGroup/lightSignUpBtn");
        game.Click("CompetitionLineUpPanel/btnAuto");
        game.Click("CompetitionLineUpPanel/btnSave");
        game.Until(() => game.Screen.Find("signUpGroup/graySignUpBtn") != null);
        Assert.Equal(Heroes.Of(game.Role).List.Count, Me.Lineup.Count);
        game.Click("CompetitionLineUpPanel/btnClose");
    }

    [Fact]
    public void B_BetOnAnEntrantDuringTheSignUp()
    {
        long gold = game.Role.Res.gold;
        game.Click("mainFieldPage/betbutton");
        game.Until(() => game.Screen.Find("CompetitionBetPanel/scroll/grid/6") != null);
        Assert.Equal("Aldric", game.Text("CompetitionBetPanel/scroll/grid/0/nameLabel"));
        Assert.Equal("1.50", game.Text("CompetitionBetPanel/scroll/grid/0/betOdds"));
        game.Click("CompetitionBetPanel/scroll/grid/0/notBetGroup/btnAdvance");
        game.Until(() => game.Screen.Find("CompetitionBetPanel/scroll/grid/0/alreadyBetGroup") != null);
        Assert.Equal("10000", game.Text("CompetitionBetPanel/scroll/grid/0/alreadyBetGroup/alreadyBetCost"));
        Assert.Null(game.Screen.Find("CompetitionBetPanel/scroll/grid/1/notBetGroup"));
        Assert.Equal(gold - 10000, game.Role.Res.gold);

        // A second bet, past the client's check: refused.
        ContestCGMessage.CG_Contest_Betting(900001, 1);
        game.Until(() => game.Screen.Tree().Contains("您已押注"));
        game.Click("UILogPanel/OKBtn");
        game.Click("CompetitionBetPanel/btnClose");
    }

    [Fact]
    public void C_LineupChangedWhileARoundIsPrepared()
    {
        // Before the rounds (the mistake): the client keeps the lineup.
        game.Click("tabCtrl/tabMyFight");
        game.Click("myFightPage/formationbtn");
        game.Until(() => game.Screen.Tree().Contains("noticeST \"[ffffff]只有准备阶段可以调整阵容[-]\""));

        ReopenAt(0, 20, 1);
        game.Until(() => game.Screen.Find("myFightPage/scroll/grid/0/roundNumLabel") != null);
        Assert.Equal("海选准备中，可调整阵容", game.Text("myFightPage/scroll/grid/0/battleTips"));
        game.Click("myFightPage/formationbtn");
        game.Click("CompetitionHeroUpPanel/upHeroes/upHero1");
        game.Click("CompetitionHeroUpPanel/btnSave");
        // One place left free: the client asks first.
        game.Click("UILogPanel/OKBtn");
        game.Until(() => Me.Lineup.Count == Heroes.Of(game.Role).List.Count - 1);
        game.Click("CompetitionHeroUpPanel/btnClose");
    }

    [Fact]
    public void D_AuditionRoundIsFoughtAndReplayed()
    {
        ReopenAt(0, 20, 3);
        // Signed up: the panel opens on the role's own fights.
        game.Until(() => game.Screen.Find("myFightPage/battleResultLabel")?.GetComponent<UILabel>().text == string.Format("共1场，胜{0}场", Me.Win));
        Assert.Equal("海选第1轮", game.Text("myFightPage/scroll/grid/0/roundNumLabel"));
        Assert.Equal(Me.Integral.ToString(), game.Text("myFightPage/battleScore"));
        Assert.Equal("Aldric军团", game.Text("myFightPage/scroll/grid/0/roleRight/clubLabel"));

        game.Click("myFightPage/scroll/grid/0/recordbtn");
        game.Until(() => game.Screen.Find("PVPPanel") != null);
        Assert.True(game.Screen.Until("pvpReportOBJ/btnBack", 90), game.Screen.Tree());
        game.Click("pvpReportOBJ/btnBack");
        game.Until(() => game.Screen.Find("myFightPage/scroll/grid/0/rewardBox") != null);

        game.Click("tabCtrl/tabMainField");
        game.Until(() => game.Screen.Find("preelectionGroup/resultList") != null);
        Assert.Equal("第1轮战斗结束", game.Text("preelectionGroup/fightStateLable"));
        game.Until(() => game.Text("preelectionGroup/resultList").Contains("玩家"));
    }

    [Fact]
    public void E_RewardOfAFoughtMatchByThePlace()
    {
        game.Click("tabCtrl/tabMyFight");
        long gold = game.Role.Res.gold;
        int place = Contest.Places(Contest.Advance(game.Role.Server)).IndexOf(Me) + 1;
        CompetitionRankRewardTemplateVO row = CompetitionRankRewardTemplateVODataCenter.instance.array.First(r => r.topLimit <= place && place <= r.lowerLimit);
        game.Click("myFightPage/scroll/grid/0/rewardBox");
        game.Until(() => game.Screen.Find("myFightPage/scroll/grid/0/rewardBox") == null && game.Screen.Find("myFightPage/scroll/grid/0/recordbtn") != null);
        Assert.Equal(gold + row.itemNum1, game.Role.Res.gold);

        // Taken once only.
        ContestCGMessage.CG_Get_ContestReward(1, 1);
        game.Until(() => game.Screen.Tree().Contains("没有可领取的奖励"));
        game.Click("UILogPanel/OKBtn");
    }

    [Fact]
    public void F_KnockoutBracketOfTheBestEight()
    {
        ReopenAt(0, 20, 48);
        game.Click("tabCtrl/tabMainField");
        Contest.Run run = Contest.Advance(game.Role.Server);
        Assert.Equal(6, run.Bracket.Count);
        game.Until(() => game.Screen.Find("mainFieldPage/top8Ctrl/lblTitle")?.GetComponent<UILabel>().text == "半决赛");
        Assert.Equal(run.Bracket[1].A.Name, game.Text("mainFieldPage/top8Ctrl/couple1/roleA/roleNameLabel"));
        // Seven entrants: the eighth seat is a rival's, both sides named.
        Assert.Equal(run.Bracket[0].B.Name, game.Text("mainFieldPage/top8Ctrl/couple0/roleB/roleNameLabel"));
    }

    [Fact]
    public void G_DayAfterReviewRankingAndBetPaid()
    {
        Contest.Run day = Contest.Advance(game.Role.Server);
        long gold = game.Role.Res.gold;
        ReopenAt(1, 12, 0);
        // The server finishes the day before at the first request of the new day.
        game.Until(() => day.Bracket.Count == 7);
        List<Contest.Entrant> places = Contest.Places(day);
        // The bet was on the strongest (odds 1.50): paid when it won the final.
        Assert.Equal(gold + (places[0].Name == "Aldric" ? 15000 : 0), game.Role.Res.gold);

        // The day before's top three on the podium; the review shows its bracket.
        game.Until(() => game.Screen.Find("top3/rank1/roleNameLabel")?.GetComponent<UILabel>().text == Shown(places[0]));
        Assert.Equal(Shown(places[1]), game.Text("top3/rank2/roleNameLabel"));
        // The review opens once the new day's status (sign-up) is in.
        game.Until(() => CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP);
        game.Click("tabCtrl/tabReview");
        game.Until(() => game.Screen.Find("reviewPage/top8Ctrl/champion/roleNameLabel") != null);
        Assert.Equal(places[0].Name, game.Text("reviewPage/top8Ctrl/champion/roleNameLabel"));

        game.Click("reviewPage/btnPre");
        string rank = (places.IndexOf(day.Entrants.First(e => e.Role == game.Role)) + 1).ToString();
        game.Until(() => game.Screen.Find("myYesterday/runkNum")?.GetComponent<UILabel>().text == rank);
        Assert.Equal("海选第1轮", game.Text("myYesterday/scroll/grid/" + (day.Matches.Concat(day.Bracket).Count(x => x.A.Role == game.Role || x.B?.Role == game.Role) - 1) + "/fightRoundLabel"));

        game.Click("CompetitionPanel/btnRank");
        game.Until(() => game.Screen.Find("CompetitionRankingPanel/rankScroll/grid/0/nameLabel")?.GetComponent<UILabel>().text == places[0].Name);
        Assert.Equal(places[1].Name, game.Text("CompetitionRankingPanel/rankScroll/grid/1/nameLabel"));
        game.Click("CompetitionRankingPanel/btnClose");
        // The total ranking's contest board: the role's own line is its score of the day before.
        UIPanelManagerMainCity.GetInstance().OpenPanel("TotalRankingPanel", (int)ERankingType.CompetitionRanking);
        game.Until(() => game.Text("TotalRankingPanel/selfValueLabel") == day.Entrants.First(e => e.Role == game.Role).Integral.ToString());
        game.Click("TotalRankingPanel/btnClose");
    }

    [Fact]
    public void H_ContestShopPaidInArtifactEssence()
    {
        int essence = game.Role.Res.artifactessence;
        long gold = game.Role.Res.gold;
        game.Click("CompetitionPanel/btnExchange");
        game.Click("CompetitionShop/tab1/ScrollView/shopItemGrid/0/buyBtn");
        game.Click("ShopMulBuy/btnConfirm");
        game.Until(() => game.Role.Res.gold == gold + 20000);
        Assert.Equal(essence - 100, game.Role.Res.artifactessence);
        game.Click("CompetitionShop/btnClose");
    }
}

// Stand-in for the game server's cross-server contest (the client's ContestGCHandler group): one contest a
// day on the server's clock by the CompetitionConstants row: sign-up from signupStart to signupEnd, matching
// until auditionStart (its last `delay` the end of matching), then 8 audition and 3 knockout rounds of
// roundTime each (lineupTime to adjust the lineup, `delay` of battle, the rest to see the results), then the
// settlement until the next slot, and free time. The other roles (Others) enter by themselves, the role with
// the lineup it signs up with. An audition round pairs the roles still in by integral (winIntegral for a win,
// failIntegral for a loss, out at three losses); the best eight then play a seeded bracket. Every fight is a
// PvP record (PvpBattle) that the role can replay. Bets on an entrant are paid in gold during the sign-up and
// pay the stake times the odds when it wins the final; the reward of a fought match is the CompetitionRankReward
// row of the role's place. The day before's contest gives the top three, the review's bracket and the
// role's results; its places are the contest's ranking (Rank.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using com.game.module.net;

namespace Servers.Game
{
    public class Contest : Group
    {
        /// <summary>Refusals, as the ErrorTemplate rows show them.</summary>
        public const int NotSignupTime = -14801, BadLineup = -14802, SignedUp = -14803, NotAdjustTime = -14804,
            Betted = -14805, NoSuchEntrant = -14806, NoReward = -14807, TooLittleGold = -14808;
        /// <summary>The messageTemplate row of an audition report line.</summary>
        public const int AuditionReport = 14801;
        public const int FunctionId = 93, AuditionRounds = 8, Rounds = 11;

        public class Entrant
        {
            public long Key;
            public string Name;
            public int Level, Vip, Image;
            public Role Role;
            public Others Other;
            public List<long> Lineup = new List<long>();
            public int Integral, Win, Fail;
            public bool Out;
            public HashSet<int> Rewarded = new HashSet<int>();

            public List<HeroAttributeBean> Heroes => Role == null ? Other.Lineup : Lineup.Select(k => Game.Heroes.Get(Role, k)).Where(h => h != null).ToList();
            public long Power => Heroes.Sum(h => h.fightPower);
        }

        public class Match
        {
            public int Stage, Round;
            public Entrant A, B, Winner;
            public GC_PVP_Battle_Msg Record;
            public int Slot => Stage == 1 ? Round - 1 : AuditionRounds + Round - 1;
        }

        public class Run
        {
            public DateTime Day;
            public List<Entrant> Entrants = new List<Entrant>();
            public List<Match> Matches = new List<Match>();
            /// <summary>Quarter-finals 0-3, semi-finals 4-5, final 6.</summary>
            public List<Match> Bracket = new List<Match>();
            public int Paired, Fought;
            public bool Settled;
            public Dictionary<long, KeyValuePair<long, int>> Bets = new Dictionary<long, KeyValuePair<long, int>>();
        }

        private class Board
        {
            public Run Today, Last;
        }

        /// <summary>The ids of the contest's records the role has been shown (PvpBattle.Store).</summary>
        private class Seen
        {
            public Dictionary<Match, long> Ids = new Dictionary<Match, long>();
        }

        private static readonly ConditionalWeakTable<GameServer, Board> boards = new ConditionalWeakTable<GameServer, Board>();

        private static CompetitionConstantsTemplateVO Rules(GameServer server) => server.Tables.Rows<CompetitionConstantsTemplateVO>().First();

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Get_ContestOpen, (s, m) =>
                s.Send(NetMessageType.GC_Get_ContestOpen, new GC_Get_ContestOpen_Msg { isopen = (short)(s.Role.OpenFunctions.Contains(FunctionId) && s.Role.Info.vipLv >= Rules(s.Server).signupVip ? 1 : 0) }));
            server.On(NetMessageType.CG_Get_MainContestInfo, (s, m) =>
            {
                Run run = Advance(s.Server);
                Entrant me = EntrantOf(run, s.Role);
                KeyValuePair<long, int> bet = run.Bets.TryGetValue(s.Role.Info.roleKey, out KeyValuePair<long, int> b) ? b : default;
                s.Send(NetMessageType.GC_Get_MainContestInfo, new GC_Get_MainContestInfo_Msg { hadsignup = me != null ? 1 : 0, herocount = Rules(s.Server).maxHeroCount, BettingUid = bet.Key, bettype = bet.Value });
                // The day before's contest, which the client never asks for: its top three, its bracket and the role's part.
                Run last = boards.GetValue(s.Server, _ => new Board()).Last;
                s.Send(NetMessageType.GC_Get_HistroyHigh, new GC_Get_HistroyHigh_Msg { roleInfo = last == null ? new List<ContestRoleInfo>() : Places(last).Take(3).Select(e => InfoOf(s.Server, last, e, null)).ToList() });
                s.Send(NetMessageType.GC_Get_LastContest, new GC_Get_LastContest_Msg { histroyEliminateInfoList = last == null ? new List<ContestBattleInfo>() : last.Bracket.Select(x => InfoOf(s.Role, last, x)).ToList() });
                Entrant was = last == null ? null : EntrantOf(last, s.Role);
                if (was != null)
                    s.Send(NetMessageType.GC_Get_SelfContest, new GC_Get_SelfContest_Msg
                    {
                        wincount = was.Win, failcount = was.Fail, integral = was.Integral, integralrank = Places(last).IndexOf(was) + 1,
                        histroyEliminateInfoList = MatchesOf(last, was).Select(x => InfoOf(s.Role, last, x)).ToList(),
                    });
            });
            server.On(NetMessageType.CG_Get_ContestStatus, (s, m) => SendStatus(s));
            server.On(NetMessageType.CG_ContestSignup, (s, m) =>
            {
                CG_ContestSignup_Msg req = s.Read<CG_ContestSignup_Msg>(m);
                Run run = Advance(s.Server);
                CompetitionConstantsTemplateVO rules = Rules(s.Server);
                int code = StatusOf(s.Server).Status != EmCompetitionStatus.CONTEST_STATUS_SIGNUP ? NotSignupTime
                    : EntrantOf(run, s.Role) != null ? SignedUp
                    : !Fits(s.Role, rules, req.contestSignupHeroList) ? BadLineup
                    : run.Entrants.Count >= rules.signupCountMax ? NotSignupTime : Session.Success;
                if (code == Session.Success)
                    run.Entrants.Add(new Entrant { Key = s.Role.Info.roleKey, Name = s.Role.Info.name, Level = s.Role.Info.lv, Vip = s.Role.Info.vipLv, Image = s.Role.Info.image, Role = s.Role, Lineup = Keys(req.contestSignupHeroList) });
                s.Send(NetMessageType.GC_ContestSignup, new GC_ContestSignup_Msg { feedback = code });
            });
            server.On(NetMessageType.CG_Update_SelfHeroList, (s, m) =>
            {
                CG_Update_SelfHeroList_Msg req = s.Read<CG_Update_SelfHeroList_Msg>(m);
                Run run = Advance(s.Server);
                Entrant me = EntrantOf(run, s.Role);
                EmCompetitionStatus status = StatusOf(s.Server).Status;
                int code = me == null || me.Out || (status != EmCompetitionStatus.CONTEST_STATUS_AUDITION_ADJUSTMENT && status != EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_ADJUSTMENT) ? NotAdjustTime
                    : !Fits(s.Role, Rules(s.Server), req.contestSignupHeroList) ? BadLineup : Session.Success;
                if (code == Session.Success)
                    me.Lineup = Keys(req.contestSignupHeroList);
                s.Send(NetMessageType.GC_Update_SelfHeroList, new GC_Update_SelfHeroList_Msg { feedback = code });
                // A lineup changed before a knockout round: the client asks again for its fights, not for the bracket, whose row of the role shows the lineup's power too.
                if (code == Session.Success && status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_ADJUSTMENT)
                    s.Send(NetMessageType.GC_Get_Eliminate, new GC_Get_Eliminate_Msg { histroyEliminateInfoList = run.Bracket.Select(x => InfoOf(s.Role, run, x)).ToList() });
            });
            server.On(NetMessageType.CG_Contest_Betting, (s, m) =>
            {
                CG_Contest_Betting_Msg req = s.Read<CG_Contest_Betting_Msg>(m);
                Run run = Advance(s.Server);
                CompetitionConstantsTemplateVO rules = Rules(s.Server);
                int cost = req.bettingtype == 2 ? rules.seniorBettingGold : rules.ordinaryBettingGold;
                int code = StatusOf(s.Server).Status != EmCompetitionStatus.CONTEST_STATUS_SIGNUP ? NotSignupTime
                    : run.Bets.ContainsKey(s.Role.Info.roleKey) ? Betted
                    : run.Entrants.All(e => e.Key != req.uid) || (req.bettingtype != 1 && req.bettingtype != 2) ? NoSuchEntrant
                    : !s.Role.PayGold(cost) ? TooLittleGold : Session.Success;
                if (code == Session.Success)
                {
                    run.Bets[s.Role.Info.roleKey] = new KeyValuePair<long, int>(req.uid, req.bettingtype);
                    s.Role.PushRes();
                }
                s.Send(NetMessageType.GC_Contest_Betting, new GC_Contest_Betting_Msg { feedback = code });
            });
            server.On(NetMessageType.CG_Get_SignupRoleList, (s, m) =>
            {
                Run run = Advance(s.Server);
                s.Send(NetMessageType.GC_Get_SignupRoleList, new GC_Get_SignupRoleList_Msg { SignupRoleInfo = ByPower(run).Select(e => InfoOf(s.Server, run, e, null)).ToList() });
            });
            server.On(NetMessageType.CG_Get_SelfScheduleInfo, (s, m) => SendSchedule(s));
            server.On(NetMessageType.CG_Get_ContestReward, (s, m) =>
            {
                CG_Get_ContestReward_Msg req = s.Read<CG_Get_ContestReward_Msg>(m);
                Run run = Advance(s.Server);
                Entrant me = EntrantOf(run, s.Role);
                Match match = me == null ? null : MatchesOf(run, me).FirstOrDefault(x => x.Stage == req.stage && x.Round == req.round && x.Record != null);
                int place = me == null ? 0 : Places(run).IndexOf(me) + 1;
                CompetitionRankRewardTemplateVO row = s.Server.Tables.Rows<CompetitionRankRewardTemplateVO>().FirstOrDefault(r => r.topLimit <= place && place <= r.lowerLimit);
                int code = match == null || row == null || me.Rewarded.Contains(match.Slot) ? NoReward : Session.Success;
                if (code == Session.Success)
                {
                    me.Rewarded.Add(match.Slot);
                    Give(s.Role, row.itemType1, row.itemID1, row.itemNum1);
                    Give(s.Role, row.itemType2, row.itemID2, row.itemNum2);
                    Give(s.Role, row.itemType3, row.itemID3, row.itemNum3);
                    Give(s.Role, row.itemType4, row.itemID4, row.itemNum4);
                    Give(s.Role, row.itemType5, row.itemID5, row.itemNum5);
                }
                s.Send(NetMessageType.GC_Get_ContestReward, new GC_Get_ContestReward_Msg { feedback = code });
            });
        }

        private static void Give(Role role, int type, int id, int count)
        {
            if (type > 0 && count > 0)
                Items.Give(role, type, id, count);
        }

        private static List<long> Keys(List<ArenaEmbattleInfo> lineup) => lineup.OrderBy(e => e.index).Select(e => e.heroKey).ToList();

        /// <summary>A lineup of minHeroCount to maxHeroCount different heroes of the role.</summary>
        private static bool Fits(Role role, CompetitionConstantsTemplateVO rules, List<ArenaEmbattleInfo> lineup)
            => lineup.Count >= rules.minHeroCount && lineup.Count <= rules.maxHeroCount
               && lineup.Select(e => e.heroKey).Distinct().Count() == lineup.Count && lineup.All(e => Heroes.Get(role, e.heroKey) != null);

        private static Entrant EntrantOf(Run run, Role role) => run.Entrants.FirstOrDefault(e => e.Role == role);

        private static List<Entrant> ByPower(Run run) => run.Entrants.OrderByDescending(e => e.Power).ThenBy(e => e.Key).ToList();

        private static IEnumerable<Match> MatchesOf(Run run, Entrant e) => run.Matches.Concat(run.Bracket).Where(x => x.A == e || x.B == e).OrderBy(x => x.Slot);

        /// <summary>The entrants by place: the final's winner and loser, the semi-finals' losers, the quarter-finals', then by integral.</summary>
        public static List<Entrant> Places(Run run)
        {
            List<Entrant> places = new List<Entrant>();
            if (run.Bracket.Count == 7 && run.Bracket[6].Winner != null)
                places.Add(run.Bracket[6].Winner);
            foreach (int[] tier in new[] { new[] { 6 }, new[] { 4, 5 }, new[] { 0, 1, 2, 3 } })
                places.AddRange(tier.Where(i => i < run.Bracket.Count).Select(i => Loser(run.Bracket[i])).Where(e => e != null && !places.Contains(e)).OrderByDescending(e => e.Integral).ToList());
            places.AddRange(run.Entrants.Where(e => !places.Contains(e)).OrderByDescending(e => e.Integral).ThenBy(e => e.Key));
            return places;
        }

        private static Entrant Loser(Match x) => x.Winner == null || x.B == null ? null : x.Winner == x.A ? x.B : x.A;

        /// <summary>The day before's places, as the ranking shows them: the server's roles, not the rivals that filled empty seats (none before a contest was fought).</summary>
        public static List<long> Ranking(GameServer server)
        {
            Advance(server);
            Run last = boards.GetValue(server, _ => new Board()).Last;
            return last == null ? new List<long>() : Places(last).Where(e => e.Role != null || Others.Get(server, e.Key) != null).Select(e => e.Key).ToList();
        }

        /// <summary>The role's score (integral) in the day before's contest, which the ranking shows as its own; 0 when it was not in it.</summary>
        public static int Score(GameServer server, long roleKey)
            => boards.GetValue(server, _ => new Board()).Last?.Entrants.FirstOrDefault(e => e.Key == roleKey)?.Integral ?? 0;

        public struct Phase
        {
            public EmCompetitionStatus Status;
            public int Stage, Round;
            public long Countdown;
        }

        /// <summary>Where the day's contest stands at the server's time.</summary>
        public static Phase StatusOf(GameServer server)
        {
            CompetitionConstantsTemplateVO rules = Rules(server);
            DateTime now = server.Now;
            long ms = (long)(now - now.Date).TotalMilliseconds;
            long day = 24L * 3600 * 1000;
            if (ms < rules.signupStart)
                return new Phase { Status = EmCompetitionStatus.CONTEST_STATUS_INIT, Countdown = rules.signupStart - ms };
            if (ms < rules.signupEnd)
                return new Phase { Status = EmCompetitionStatus.CONTEST_STATUS_SIGNUP, Countdown = rules.signupEnd - ms };
            if (ms < rules.auditionStart - rules.delay)
                return new Phase { Status = EmCompetitionStatus.CONTEST_STATUS_START_MATCHING, Countdown = rules.auditionStart - rules.delay - ms };
            if (ms < rules.auditionStart)
                return new Phase { Status = EmCompetitionStatus.CONTEST_STATUS_END_MATCHING, Countdown = rules.auditionStart - ms };
            long t = ms - rules.auditionStart;
            int slot = (int)(t / rules.roundTime);
            if (slot >= Rounds + 1)
                return new Phase { Status = EmCompetitionStatus.CONTEST_STATUS_INIT, Countdown = day - ms + rules.signupStart };
            if (slot == Rounds)
                return new Phase { Status = EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT, Stage = 2, Round = 3, Countdown = (slot + 1) * (long)rules.roundTime - t };
            long within = t % rules.roundTime;
            bool audition = slot < AuditionRounds;
            Phase p = new Phase { Stage = audition ? 1 : 2, Round = audition ? slot + 1 : slot - AuditionRounds + 1 };
            if (within < rules.lineupTime)
            {
                p.Status = audition ? EmCompetitionStatus.CONTEST_STATUS_AUDITION_ADJUSTMENT : EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_ADJUSTMENT;
                p.Countdown = rules.lineupTime - within;
            }
            else if (within < rules.lineupTime + rules.delay)
            {
                p.Status = audition ? EmCompetitionStatus.CONTEST_STATUS_AUDITION_START_BATTLE : EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_START_BATTLE;
                p.Countdown = rules.lineupTime + rules.delay - within;
            }
            else
            {
                p.Status = audition ? EmCompetitionStatus.CONTEST_STATUS_AUDITION_END_BATTLE : EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_END_BATTLE;
                p.Countdown = rules.roundTime - within;
                // The audition's round count moves on once its battle is over (the client shows the round before as ended).
                if (audition)
                    p.Round++;
            }
            return p;
        }

        private static void SendStatus(Session s)
        {
            Run run = Advance(s.Server);
            Phase p = StatusOf(s.Server);
            if (p.Stage == 1 && run.Fought > 0)
            {
                int round = Math.Min(run.Fought, AuditionRounds);
                s.Send(NetMessageType.GC_Get_Audition, new GC_Get_Audition_Msg
                {
                    contestAuditionBattleInfoList = run.Matches.Where(x => x.Round == round && x.Winner != null).Select(x => new AuditionBattleInfo
                    {
                        type = AuditionReport, param1 = x.Winner.Name, param2 = (x.Winner == x.A ? x.B : x.A).Name, param3 = round.ToString(), param4 = string.Empty, param5 = string.Empty,
                    }).ToList(),
                });
            }
            if (p.Stage == 2)
                s.Send(NetMessageType.GC_Get_Eliminate, new GC_Get_Eliminate_Msg { histroyEliminateInfoList = run.Bracket.Select(x => InfoOf(s.Role, run, x)).ToList() });
            s.Send(NetMessageType.GC_Get_ContestStatus, new GC_Get_ContestStatus_Msg { status = (int)p.Status, stage = p.Stage, round = p.Round, countdown = p.Countdown });
        }

        private static void SendSchedule(Session s)
        {
            Run run = Advance(s.Server);
            Entrant me = EntrantOf(run, s.Role);
            GC_Get_SelfScheduleInfo_Msg msg = new GC_Get_SelfScheduleInfo_Msg();
            if (me != null)
            {
                msg.integral = me.Integral;
                msg.wincount = me.Win;
                msg.failcount = me.Fail;
                msg.isout = me.Out ? 1 : 0;
                msg.battleInfoList = MatchesOf(run, me).Select(x => InfoOf(s.Role, run, x)).ToList();
            }
            s.Send(NetMessageType.GC_Get_SelfScheduleInfo, msg);
        }

        /// <summary>A match as a role sees it: its record stored for the role to replay.</summary>
        private static ContestBattleInfo InfoOf(Role viewer, Run run, Match x)
        {
            ContestBattleInfo info = new ContestBattleInfo { stage = x.Stage, round = x.Round, winuid = x.Winner?.Key ?? 0 };
            if (x.Record != null)
            {
                Seen seen = viewer.State<Seen>();
                if (!seen.Ids.TryGetValue(x, out long id))
                    seen.Ids[x] = id = PvpBattle.Store(viewer, x.Record);
                info.battleinfoid = id;
            }
            info.contestRoleList.Add(InfoOf(viewer.Server, run, x.A, x));
            if (x.B != null)
                info.contestRoleList.Add(InfoOf(viewer.Server, run, x.B, x));
            return info;
        }

        private static ContestRoleInfo InfoOf(GameServer server, Run run, Entrant e, Match x)
        {
            List<Entrant> byPower = ByPower(run);
            Club.Data club = Club.Having(server, e.Key);
            ContestRoleInfo info = new ContestRoleInfo
            {
                roleKey = e.Key, roleName = e.Name, clubName = club?.Name ?? string.Empty, clubFlag = club?.Flag ?? string.Empty, roleLevel = e.Level, roleVip = e.Vip, image = e.Image,
                battlevalue = e.Power, odds = 150 + 50 * byPower.IndexOf(e), givereward = x != null && e.Rewarded.Contains(x.Slot) ? 1 : 0,
            };
            info.heroInfoList.AddRange(e.Heroes.Select(h => new ArenaHeroInfo { key = h.key, heroId = h.heroId, lv = h.lv, traitLv = h.traitLv, fightPower = h.fightPower }));
            return info;
        }

        /// <summary>Brings the day's contest up to the server's time: a new day's contest (the one before kept), the rounds paired and fought, the bets paid.</summary>
        public static Run Advance(GameServer server)
        {
            Board board = boards.GetValue(server, _ => new Board());
            CompetitionConstantsTemplateVO rules = Rules(server);
            DateTime now = server.Now;
            if (board.Today == null || board.Today.Day != now.Date)
            {
                // The day before's contest was played to its end on the server's clock, watched or not.
                if (board.Today != null && Play(server, board.Today, long.MaxValue) > 0)
                    board.Last = board.Today;
                board.Today = new Run { Day = now.Date };
                foreach (Others other in Others.Of(server).Select(o => server.Role == null ? o : Others.Facing(server.Role, o)))
                    board.Today.Entrants.Add(new Entrant { Key = other.Info.roleKey, Name = other.Info.name, Level = other.Info.lv, Vip = other.Info.vipLv, Image = other.Info.image, Other = other });
            }
            Play(server, board.Today, (long)(now - now.Date).TotalMilliseconds - rules.auditionStart);
            return board.Today;
        }

        /// <summary>Pairs and fights the rounds begun t ms after the audition's start and pays the bets after the last: the rounds fought.</summary>
        private static int Play(GameServer server, Run run, long t)
        {
            CompetitionConstantsTemplateVO rules = Rules(server);
            for (int slot = 0; slot < Rounds && t >= 0; slot++)
            {
                if (run.Paired <= slot && t >= (long)slot * rules.roundTime)
                    Pair(server, run, slot);
                if (run.Fought <= slot && t >= (long)slot * rules.roundTime + rules.lineupTime)
                    Fight(server, run, slot, rules);
            }
            if (!run.Settled && t >= (long)Rounds * rules.roundTime)
            {
                run.Settled = true;
                Entrant champion = run.Bracket.Count == 7 ? run.Bracket[6].Winner : null;
                foreach (KeyValuePair<long, KeyValuePair<long, int>> bet in run.Bets)
                {
                    Role better = server.RoleByKey(bet.Key);
                    Entrant on = run.Entrants.First(e => e.Key == bet.Value.Key);
                    if (better != null && on == champion)
                    {
                        better.Res.gold += (long)(bet.Value.Value == 2 ? rules.seniorBettingGold : rules.ordinaryBettingGold) * (150 + 50 * ByPower(run).IndexOf(on)) / 100;
                        better.PushRes();
                    }
                }
            }
            return run.Fought;
        }

        private static void Pair(GameServer server, Run run, int slot)
        {
            run.Paired = slot + 1;
            if (slot < AuditionRounds)
            {
                List<Entrant> left = run.Entrants.Where(e => !e.Out).OrderByDescending(e => e.Integral).ThenBy(e => e.Key).ToList();
                for (int i = 0; i + 1 < left.Count; i += 2)
                    run.Matches.Add(new Match { Stage = 1, Round = slot + 1, A = left[i], B = left[i + 1] });
                return;
            }
            if (slot == AuditionRounds)
            {
                // The best eight, seeded 1-8, 2-7, 4-5, 3-6 (the even quarter-finals are the left half). The client draws a pair
                // only with both its sides: seats that fewer entrants leave empty go to the server's other rivals (the snatch's).
                List<Entrant> seeds = run.Entrants.OrderBy(e => e.Out).ThenByDescending(e => e.Integral).ThenBy(e => e.Key).Take(8).ToList();
                foreach (Others other in (server.Role == null ? new List<Others>() : Ornament.Robots(server.Role)).OrderByDescending(o => o.Power).Take(8 - seeds.Count))
                    seeds.Add(new Entrant { Key = other.Info.roleKey, Name = other.Info.name, Level = other.Info.lv, Vip = other.Info.vipLv, Image = other.Info.image, Other = other });
                foreach (Entrant e in run.Entrants.Except(seeds))
                    e.Out = true;
                foreach (int[] pair in new[] { new[] { 0, 7 }, new[] { 1, 6 }, new[] { 3, 4 }, new[] { 2, 5 } })
                    run.Bracket.Add(Bracket(2, 1, pair[0] < seeds.Count ? seeds[pair[0]] : null, pair[1] < seeds.Count ? seeds[pair[1]] : null));
                foreach (Entrant e in seeds)
                    e.Out = false;
                return;
            }
            // Semi-finals: the left half's winners (quarter-finals 0 and 2), then the right's (1 and 3); the final.
            if (slot == AuditionRounds + 1)
                for (int i = 0; i < 2; i++)
                    run.Bracket.Add(Bracket(2, 2, run.Bracket[i].Winner, run.Bracket[i + 2].Winner));
            else
                run.Bracket.Add(Bracket(2, 3, run.Bracket[4].Winner, run.Bracket[5].Winner));
        }

        private static Match Bracket(int stage, int round, Entrant a, Entrant b)
        {
            Match x = new Match { Stage = stage, Round = round, A = a ?? b, B = a == null ? null : b };
            if (x.B == null)
                x.Winner = x.A;
            return x;
        }

        private static void Fight(GameServer server, Run run, int slot, CompetitionConstantsTemplateVO rules)
        {
            run.Fought = slot + 1;
            foreach (Match x in run.Matches.Concat(run.Bracket).Where(m => m.Slot == slot && m.B != null && m.Winner == null))
            {
                // A role's fight is recorded from its side (the record's left).
                if (x.A.Role == null && x.B.Role != null)
                {
                    Entrant b = x.B;
                    x.B = x.A;
                    x.A = b;
                }
                x.Record = PvpBattle.Fight(server, SideOf(x.A), SideOf(x.B));
                x.Winner = x.Record.iswin == 1 ? x.A : x.B;
                Entrant loser = x.Winner == x.A ? x.B : x.A;
                x.Winner.Win++;
                x.Winner.Integral += rules.winIntegral;
                loser.Fail++;
                loser.Integral += rules.failIntegral;
                if (x.Stage == 2 || loser.Fail >= 3)
                    loser.Out = true;
            }
        }

        private static PvpSide SideOf(Entrant e) => e.Role != null ? Arena.SideOf(e.Role, e.Heroes) : Arena.SideOf(e.Other);
    }
}

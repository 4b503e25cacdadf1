// Stand-in for the game server's arena (the client's ArenaGCHandler group): one ranking per server of
// the other roles and each player who has looked at it (a newcomer enters below the last), the role's
// defence lineup, and challenges. A challenge costs the constant row's energy, counts in the day's
// challenges (and the daily chores), is a PvpBattle fight of the role's lineup against the opponent's
// (GC_Grab_Result status 1 won / 2 lost, with a card drawn by weight from the Card rows and given,
// then GC_PVP_Battle); a win over a better-ranked role swaps the two ranks, and a rank better than
// the role's best pays the ArenaHistory rows' diamonds for each place climbed (GC_Arena_History).
// The other roles are the server's (Others), ranked best first, met at the role's level and power.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using com.game.module.net;

namespace Servers.Game
{
    public class Arena : Group
    {
        /// <summary>Refusals (ErrorTemplate rows): too little energy, no hero in the lineup, no such role, a hero the role lacks.</summary>
        public const int NoEnergy = -2702, NoLineup = -2703, NoSuchRole = -2704, NoSuchHero = -2705;

        /// <summary>The server's ranking: role keys, best first.</summary>
        public class Board
        {
            public List<long> Ranked = new List<long>();
        }

        /// <summary>The role's arena state: its defence lineup and its best rank so far.</summary>
        public class State
        {
            public List<ArenaEmbattleInfo> Lineup = new List<ArenaEmbattleInfo>();
            public int Best;
            /// <summary>The challenges made on the server day Day.</summary>
            public int Challenges;
            public DateTime Day;
        }

        /// <summary>The arena's function (its NewFunction row, the daily chores that count its challenges).</summary>
        public const int FunctionId = 12;

        /// <summary>The role's challenges of the server's day (none yet after the day change).</summary>
        public static int ChallengesToday(Role role)
        {
            State state = role.State<State>();
            if (state.Day != role.Server.Today)
            {
                state.Day = role.Server.Today;
                state.Challenges = 0;
            }
            return state.Challenges;
        }

        private static readonly ConditionalWeakTable<GameServer, Board> boards = new ConditionalWeakTable<GameServer, Board>();

        public static Board Of(GameServer server) => boards.GetValue(server, MakeBoard);

        /// <summary>The role's rank (1 best), entering it below the last when it has none.</summary>
        public static int RankOf(Role role)
        {
            Board board = Of(role.Server);
            if (!board.Ranked.Contains(role.Info.roleKey))
            {
                board.Ranked.Add(role.Info.roleKey);
                role.State<State>().Best = board.Ranked.Count;
            }
            return board.Ranked.IndexOf(role.Info.roleKey) + 1;
        }

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Show_Arena, (s, m) =>
            {
                s.Read<CG_Show_Arena_Msg>(m);
                s.Send(NetMessageType.GC_Show_Arena, ShowArena(s.Role));
            });
            server.On(NetMessageType.CG_Show_Arena_Embattle, (s, m) =>
            {
                s.Read<CG_Show_Arena_Embattle_Msg>(m);
                s.Send(NetMessageType.GC_Arena_Embattle_Hero, Embattle(s.Role));
            });
            server.On(NetMessageType.CG_Arena_Embattle_Hero, (s, m) =>
            {
                CG_Arena_Embattle_Hero_Msg req = s.Read<CG_Arena_Embattle_Hero_Msg>(m);
                if (req.arenaEmbattleList.Any(e => Heroes.Get(s.Role, e.heroKey) == null))
                {
                    s.Send(NetMessageType.GC_Arena_Embattle_Hero, new GC_Arena_Embattle_Hero_Msg { feedback = NoSuchHero });
                    return;
                }
                s.Role.State<State>().Lineup = req.arenaEmbattleList.OrderBy(e => e.index).ToList();
                s.Send(NetMessageType.GC_Arena_Embattle_Hero, Embattle(s.Role));
            });
            server.On(NetMessageType.CG_Challenge_Arena, (s, m) => Challenge(s, s.Read<CG_Challenge_Arena_Msg>(m).roleKey));
        }

        private static void Challenge(Session s, long roleKey)
        {
            Role role = s.Role;
            Board board = Of(s.Server);
            Others other = Others.Get(s.Server, roleKey);
            int cost = s.Server.Tables.Rows<constantTemplateVO>().FirstOrDefault()?.energyConsumption ?? 0;
            List<HeroAttributeBean> lineup = LineupOf(role);
            int feedback = other == null ? NoSuchRole : lineup.Count == 0 ? NoLineup : Physical.Of(role).energy < cost ? NoEnergy : 0;
            if (feedback != 0)
            {
                s.Send(NetMessageType.GC_Grab_Result, new GC_Grab_Result_Msg { feedback = feedback });
                return;
            }
            role.Physical.energy -= cost;
            ChallengesToday(role);
            role.State<State>().Challenges++;
            TaskDaily.Done(role, FunctionId);
            role.Push(NetMessageType.GC_Show_Physical, new GC_Show_Physical_Msg { physicalInfo = Physical.Of(role) });
            GC_PVP_Battle_Msg record = PvpBattle.Fight(s.Server, SideOf(role, lineup), SideOf(Others.Facing(role, other)));
            PvpBattle.Store(role, record);

            int mine = RankOf(role), theirs = board.Ranked.IndexOf(roleKey) + 1;
            if (record.iswin == 1 && theirs < mine)
            {
                board.Ranked[theirs - 1] = role.Info.roleKey;
                board.Ranked[mine - 1] = roleKey;
                State state = role.State<State>();
                if (theirs < state.Best)
                {
                    int diamond = Enumerable.Range(theirs, state.Best - theirs).Sum(r => s.Server.Tables.Rows<ArenaHistoryTemplateVO>().FirstOrDefault(h => h.rankedCap <= r && r <= h.rankedBottom)?.rmb ?? 0);
                    role.Push(NetMessageType.GC_Arena_History, new GC_Arena_History_Msg { rank = theirs, upRank = state.Best - theirs, diamond = diamond });
                    Items.Give(role, (int)EItemType.Diamond, 0, diamond);
                    state.Best = theirs;
                }
            }

            GC_Grab_Result_Msg result = new GC_Grab_Result_Msg { status = record.iswin == 1 ? 1 : 2 };
            if (record.iswin == 1)
            {
                CardTemplateVO card = Draw(s.Server.Tables.Rows<CardTemplateVO>(), new Random((int)(role.Info.roleKey + board.Ranked.Count + role.Physical.energy)));
                if (card != null)
                {
                    result.rewardsList.Add(new RewardsList { cardId = card.ID });
                    Items.Give(role, card.itmeType, card.itmeID, card.itmeNum);
                }
            }
            s.Send(NetMessageType.GC_Grab_Result, result);
            s.Send(NetMessageType.GC_PVP_Battle, record);
        }

        public static CardTemplateVO Draw(List<CardTemplateVO> cards, Random random)
        {
            int roll = random.Next(Math.Max(1, cards.Sum(c => c.weight)));
            foreach (CardTemplateVO card in cards)
            {
                if (roll < card.weight)
                    return card;
                roll -= card.weight;
            }
            return null;
        }

        private static GC_Show_Arena_Msg ShowArena(Role role)
        {
            int rank = RankOf(role);
            Board board = Of(role.Server);
            return new GC_Show_Arena_Msg
            {
                fightPower = LineupOf(role).Sum(h => PvpBattle.PowerOf(role.Server, h)),
                rank = rank,
                clubFlag = Club.ClubOf(role)?.Flag ?? string.Empty,
                arenaInfoList = Others.Of(role.Server).Select(o => InfoOf(role.Server, Others.Facing(role, o))).ToList(),
            };
        }

        private static GC_Arena_Embattle_Hero_Msg Embattle(Role role) => new GC_Arena_Embattle_Hero_Msg
        {
            fightPower = LineupOf(role).Sum(h => PvpBattle.PowerOf(role.Server, h)),
            arenaEmbattleList = role.State<State>().Lineup,
        };

        /// <summary>The heroes of the role's defence lineup, in order.</summary>
        public static List<HeroAttributeBean> LineupOf(Role role) => role.State<State>().Lineup.Select(e => Heroes.Get(role, e.heroKey)).Where(h => h != null).ToList();

        public static PvpSide SideOf(Role role, List<HeroAttributeBean> lineup) => new PvpSide { Key = role.Info.roleKey, Name = role.Info.name, Level = role.Info.lv, Image = role.Info.image, Heroes = lineup };

        public static PvpSide SideOf(Others other) => new PvpSide { Key = other.Info.roleKey, Name = other.Info.name, Level = other.Info.lv, Image = other.Info.image, Heroes = other.Lineup };

        private static ArenaInfo InfoOf(GameServer server, Others o)
        {
            Club.Data club = Club.Having(server, o.Info.roleKey);
            return new ArenaInfo
            {
                roleKey = o.Info.roleKey, name = o.Info.name, image = o.Info.image, lv = o.Info.lv, vipLevel = o.Info.vipLv,
                fightPower = o.Lineup.Sum(h => PvpBattle.PowerOf(server, h)), rank = Of(server).Ranked.IndexOf(o.Info.roleKey) + 1,
                clubName = club?.Name ?? string.Empty, clubFlag = club?.Flag ?? string.Empty, godBeast = Flag.Shown(server, o.Info.roleKey, o.Lineup),
                arenaHeroList = o.Lineup.Select(h => new ArenaHeroInfo { key = h.key, heroId = h.heroId, lv = h.lv, traitLv = h.traitLv, fightPower = PvpBattle.PowerOf(server, h) }).ToList(),
            };
        }

        private static Board MakeBoard(GameServer server)
        {
            Board board = new Board();
            board.Ranked.AddRange(Others.Of(server).Select(o => o.Info.roleKey));
            return board;
        }
    }
}

// Stand-in for the game server's rankings (the client's RankGCHandler group, and what a board's row
// opens: the player's lineup, one hero and its gear, GC_Show_RoleHero, GC_Select_RoleHero and
// GC_Get_Equipment_Ornaments): the arena, power, stage, hero, gear, ornament, tower-star and contest
// boards, ordered from the roles the server keeps (the players' and the other roles; the arena's and
// the contest's by their places), at most constant rankingList rows, and where the asking role
// stands; and the club board (CG_Show_Club_Rank, answered as ClubGCHandler reads it) by level and exp.
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Rank : Group
    {
        /// <summary>One role as the boards see it.</summary>
        public class Entry
        {
            public RoleInfoBean Info;
            public List<HeroAttributeBean> Heroes;
            public long Power;
            /// <summary>Stage board: stars of the waves passed (three a wave).</summary>
            public int Stars;
            /// <summary>Gear board: a score and the orange and purple pieces.</summary>
            public int GearScore, Orange, Purple;
            /// <summary>Ornament board's score and the tower's best stars.</summary>
            public int OrnamentScore, TowerStars;
        }

        /// <summary>Grades of the orange and purple equipment (MUtils.GetItemQualityColor).</summary>
        public const int OrangeGrade = 5, PurpleGrade = 4;

        /// <summary>The gear an other role's heroes wear: a tenth of its level in orange pieces, then a fifth in purple, one slot of each hero in turn (as many as the heroes' four slots hold).</summary>
        private static List<(long Hero, EquipTemplateVO Row)> Worn(GameServer server, Others o)
        {
            var worn = new List<(long Hero, EquipTemplateVO Row)>();
            int n = o.Lineup.Count;
            int[] grades = Enumerable.Repeat(OrangeGrade, o.Info.lv / 10).Concat(Enumerable.Repeat(PurpleGrade, o.Info.lv / 5)).ToArray();
            for (int k = 0; k < grades.Length && k < 4 * n; k++)
            {
                EquipTemplateVO row = server.Tables.Rows<EquipTemplateVO>().FirstOrDefault(r => r.grade == grades[k] && r.equipType == k / n + 1);
                if (row != null)
                    worn.Add((o.Lineup[k % n].key, row));
            }
            return worn;
        }

        /// <summary>Every role the boards rank: the players' roles and the other roles.</summary>
        public static List<Entry> Entries(GameServer server, Role viewer = null)
        {
            List<Entry> list = server.Roles.Values.Select(r =>
            {
                List<HeroAttributeBean> heroes = Heroes.Of(r).List;
                List<EquipBagInfo> equips = Bag.Of(r).Equips;
                return new Entry
                {
                    Info = r.Info, Heroes = heroes, Power = heroes.Count > 0 ? heroes.Sum(h => h.fightPower) : r.Info.lv * 1000L,
                    Stars = (r.War.curWaveId - 1) * 3, GearScore = equips.Sum(e => e.lv * 10), Orange = 0, Purple = 0,
                    OrnamentScore = Ornament.Of(r).List.Sum(o => (o.lv + o.refinelv + 1) * 10), TowerStars = Climb.Of(r).HistoryMaxStar,
                };
            }).ToList();
            list.AddRange(Others.Of(server).Select(o => viewer == null ? o : Others.Facing(viewer, o)).Select(o => (o, worn: Worn(server, o))).Select(t => new Entry
            {
                Info = t.o.Info, Heroes = t.o.Lineup, Power = t.o.Power, Stars = t.o.Info.lv * 3, GearScore = t.o.Info.lv * 50, Orange = t.worn.Count(w => w.Row.grade == OrangeGrade),
                Purple = t.worn.Count(w => w.Row.grade == PurpleGrade), OrnamentScore = t.o.Info.lv * 30, TowerStars = t.o.Info.lv,
            }));
            return list;
        }

        /// <summary>The value a board orders by.</summary>
        private static long Value(GameServer server, Entry e, int rankType)
        {
            switch ((ERankingType)rankType)
            {
                case ERankingType.FubenRanking: return e.Stars;
                case ERankingType.HeroRanking: return e.Heroes.Count > 0 ? e.Heroes.Max(h => h.fightPower) : 0;
                case ERankingType.EquipmentRanking: return e.GearScore;
                case ERankingType.OrnamentRanking: return e.OrnamentScore;
                case ERankingType.TowerStarRanking: return e.TowerStars;
                case ERankingType.PvpRanking: return Arena.Of(server).Ranked.IndexOf(e.Info.roleKey) + 1;
                case ERankingType.CompetitionRanking: return Contest.Score(server, e.Info.roleKey);
                default: return e.Power;
            }
        }

        /// <summary>The board: roles with something to rank, best first (ties by level).</summary>
        public static List<Entry> Board(GameServer server, int rankType, Role viewer)
        {
            List<long> placed = rankType == (int)ERankingType.CompetitionRanking ? Contest.Ranking(server) : rankType == (int)ERankingType.PvpRanking ? Arena.Of(server).Ranked : null;
            List<Entry> entries = Entries(server, viewer);
            return placed != null ? placed.Select(k => entries.First(e => e.Info.roleKey == k)).ToList()
                : entries.Where(e => Value(server, e, rankType) > 0).OrderByDescending(e => Value(server, e, rankType)).ThenByDescending(e => e.Info.lv).ToList();
        }

        private static T Row<T>(Entry e, int rank, int rankType) where T : RankInfo, new()
            => new T { roleKey = e.Info.roleKey, name = e.Info.name, image = e.Info.image, lv = e.Info.lv, vip = e.Info.vipLv, star = rankType == (int)ERankingType.TowerStarRanking ? e.TowerStars : e.Stars, fightPower = e.Power, rank = rank, clubFlag = string.Empty };

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Show_Rank, (s, m) =>
            {
                int type = s.Read<CG_Show_Rank_Msg>(m).rankType;
                int max = s.Server.Tables.Rows<constantTemplateVO>().First().rankingList;
                List<Entry> board = Board(s.Server, type, s.Role).Take(max).ToList();
                if (type == (int)ERankingType.HeroRanking)
                    s.Send(NetMessageType.GC_HeroShow_Rank, new GC_HeroShow_Rank_Msg
                    {
                        rankType = type,
                        rankInfoList = board.Select((e, i) =>
                        {
                            HeroAttributeBean best = e.Heroes.OrderByDescending(h => h.fightPower).First();
                            HeroRankInfo row = Row<HeroRankInfo>(e, i + 1, type);
                            row.heroId = best.heroId; row.heroLv = best.lv; row.traitLv = best.traitLv; row.heroFightPower = best.fightPower;
                            return row;
                        }).ToList(),
                    });
                else if (type == (int)ERankingType.EquipmentRanking || type == (int)ERankingType.OrnamentRanking)
                    s.Send(NetMessageType.GC_EquipOrnamentsShow_Rank, new GC_EquipOrnamentsShow_Rank_Msg
                    {
                        rankType = type,
                        rankInfoList = board.Select((e, i) =>
                        {
                            EquipOrnamentsRankInfo row = Row<EquipOrnamentsRankInfo>(e, i + 1, type);
                            bool gear = type == (int)ERankingType.EquipmentRanking;
                            row.score = gear ? e.GearScore : e.OrnamentScore; row.orange = gear ? e.Orange : e.Orange / 2; row.purple = gear ? e.Purple : e.Purple / 2;
                            return row;
                        }).ToList(),
                    });
                else
                    s.Send(NetMessageType.GC_Show_Rank, new GC_Show_Rank_Msg { rankType = type, rankInfoList = board.Select((e, i) => Row<RankInfo>(e, i + 1, type)).ToList() });
            });
            server.On(NetMessageType.CG_Self_Rank, (s, m) =>
            {
                int type = s.Read<CG_Self_Rank_Msg>(m).rankType;
                List<Entry> board = Board(s.Server, type, s.Role);
                int at = board.FindIndex(e => e.Info.roleKey == s.Role.Info.roleKey);
                Entry self = Entries(s.Server).First(e => e.Info.roleKey == s.Role.Info.roleKey);
                s.Send(NetMessageType.GC_Self_Rank, new GC_Self_Rank_Msg { rankType = type, rank = at + 1, rankValue = Value(s.Server, self, type) });
            });
            server.On(NetMessageType.CG_Show_Club_Rank, (s, m) =>
            {
                s.Read<CG_Show_Club_Rank_Msg>(m);
                List<Club.Data> clubs = Club.Of(s.Server).OrderByDescending(c => c.Lv).ThenByDescending(c => c.Exp).ToList();
                Club.Data mine = Club.ClubOf(s.Role);
                s.Send(NetMessageType.GC_Show_Club_Rank, new GC_Show_Club_Rank_Msg
                {
                    myClubName = mine?.Name ?? string.Empty, myClubRank = mine == null ? 0 : clubs.IndexOf(mine) + 1,
                    clubRankList = clubs.Select((c, i) => (c, i, lead: c.Members.FirstOrDefault(x => x.Title == ClubDataCenter.JOB_ZHANGMEN))).Select(t => new ClubRankInfoBean
                    {
                        id = t.c.Id, rank = (short)(t.i + 1), clubName = t.c.Name, lv = t.c.Lv, leadName = t.lead?.Name ?? string.Empty, exp = t.c.Exp, leadVip = t.lead?.Vip ?? 0, memberNum = t.c.Members.Count,
                    }).ToList(),
                });
            });
            server.On(NetMessageType.CG_Show_RoleHero, (s, m) =>
            {
                long key = s.Read<CG_Show_RoleHero_Msg>(m).roleKey;
                Entry e = Entries(s.Server, s.Role).FirstOrDefault(x => x.Info.roleKey == key);
                if (e == null)
                {
                    s.Send(NetMessageType.GC_Show_RoleHero, new GC_Show_RoleHero_Msg { feedback = NoSuchRole, arenaInfo = new ArenaInfo { name = string.Empty, clubName = string.Empty, clubFlag = string.Empty } });
                    return;
                }
                Club.Data club = Club.Having(s.Server, key);
                ArenaInfo info = new ArenaInfo { roleKey = key, name = e.Info.name, image = e.Info.image, lv = e.Info.lv, vipLevel = e.Info.vipLv, fightPower = e.Power, clubName = club?.Name ?? string.Empty, clubFlag = club?.Flag ?? string.Empty, godBeast = Flag.Shown(s.Server, key, e.Heroes) };
                info.arenaHeroList.AddRange(e.Heroes.Select(h => new ArenaHeroInfo { key = h.key, heroId = h.heroId, lv = h.lv, traitLv = h.traitLv, fightPower = h.fightPower }));
                s.Send(NetMessageType.GC_Show_RoleHero, new GC_Show_RoleHero_Msg { arenaInfo = info });
            });
            // One hero of that lineup in detail, then the gear it wears (a player's equipment by hero key, an other role's as its gear row counts it).
            server.On(NetMessageType.CG_Select_RoleHero, (s, m) =>
            {
                CG_Select_RoleHero_Msg req = s.Read<CG_Select_RoleHero_Msg>(m);
                HeroAttributeBean hero = Entries(s.Server, s.Role).FirstOrDefault(x => x.Info.roleKey == req.roleKey)?.Heroes.FirstOrDefault(h => h.key == req.herokey);
                s.Send(NetMessageType.GC_Select_RoleHero, hero == null
                    ? new GC_Select_RoleHero_Msg { feedback = NoSuchRole, roleKey = req.roleKey, showHeroDetailed = new HeroAttributeBean { finishFateIds = string.Empty } }
                    : new GC_Select_RoleHero_Msg { roleKey = req.roleKey, showHeroDetailed = hero });
            });
            server.On(NetMessageType.CG_Get_Equipment_Ornaments, (s, m) =>
            {
                CG_Get_Equipment_Ornaments_Msg req = s.Read<CG_Get_Equipment_Ornaments_Msg>(m);
                Role owner = s.Server.RoleByKey(req.uid);
                List<HeroEquipInfo> worn = owner == null
                    ? (Others.Get(s.Server, req.uid) is Others o ? Worn(s.Server, Others.Facing(s.Role, o)) : new List<(long Hero, EquipTemplateVO Row)>()).Where(w => w.Hero == req.heroid).Select(w => new HeroEquipInfo { templateId = w.Row.equipID, type = 1 }).ToList()
                    : Bag.Of(owner).Equips.Where(e => e.heroKey == req.heroid).Select(e => new HeroEquipInfo { templateId = e.equipId, type = 1, lv = e.lv }).ToList();
                s.Send(NetMessageType.GC_Get_Equipment_Ornaments, new GC_Get_Equipment_Ornaments_Msg { heroEquipInfoList = worn });
            });
        }

        /// <summary>Refusal: no role with that key (ErrorTemplate row).</summary>
        public const int NoSuchRole = -10102;
    }
}

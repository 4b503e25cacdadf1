// Stand-in for the game server's strongest-hero challenge (the client's WarhighestGCHandler group): the
// week's bosses (one Warhighest row a day of the week, open from its day on), each with the heroes of its
// WarhighestHeroID row and the waves of its BattleNormalSet rows (skyLevelType 1, its chapter), a wave
// open once the one before it was cleared; the heroes posted; a wave started and the kills that the
// client's own battle engine reports (CG_War_Report, handed over by War.cs), scored by the constant row
// (warhighest_basescore + kills * warhighest_monsterscore), its best kept for the week; and the ranking
// of the server's roles by their week's total.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Warhighest : Group
    {
        public class State
        {
            /// <summary>The week counted (its Monday) and the best score of each wave fought in it.</summary>
            public DateTime Week;
            public Dictionary<int, int> Scores = new Dictionary<int, int>();
            /// <summary>The waves whose monsters were all killed this week.</summary>
            public HashSet<int> Cleared = new HashSet<int>();
            public Dictionary<int, List<HeroXYInfo>> Posted = new Dictionary<int, List<HeroXYInfo>>();
            /// <summary>The level and wave started and not yet reported.</summary>
            public int StartedLevel, StartedWave;
        }

        private static DateTime WeekOf(GameServer server) => server.Now.Date.AddDays(-(((int)server.Now.DayOfWeek + 6) % 7));

        public static State Of(Role role)
        {
            State state = role.State<State>();
            DateTime week = WeekOf(role.Server);
            if (state.Week != week)
            {
                state.Week = week;
                state.Scores.Clear();
                state.Cleared.Clear();
                state.Posted.Clear();
            }
            return state;
        }

        /// <summary>The wave this role started and has not reported (0 when none).</summary>
        public static int Started(Role role) => Of(role).StartedWave;

        private static List<BattleNormalSetVO> Waves(GameServer server, WarhighestTemplateVO level) =>
            server.Tables.Rows<BattleNormalSetVO>().Where(r => r.skyLevelType == 1 && r.chapter == level.ID).OrderBy(r => r.waveID).Take(level.levelNum).ToList();

        /// <summary>The level's hero pool this week: one of the WarhighestHeroID rows its typePool names, by the week.</summary>
        private static WarhighestHeroIDTemplateVO Pool(GameServer server, WarhighestTemplateVO level)
        {
            int[] ids = level.typePool.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
            int id = ids.Length == 0 ? 0 : ids[WeekOf(server).DayOfYear / 7 % ids.Length];
            return server.Tables.Rows<WarhighestHeroIDTemplateVO>().FirstOrDefault(r => r.ID == id);
        }

        private static int[] Heroes(WarhighestHeroIDTemplateVO pool) => pool == null ? new int[0] :
            new[] { pool.heroID1, pool.heroID2, pool.heroID3, pool.heroID4, pool.heroID5, pool.heroID6, pool.heroID7, pool.heroID8 };

        /// <summary>Monday is day 1: a level opens on the day of its id.</summary>
        private static bool IsOpen(GameServer server, WarhighestTemplateVO level) => level.ID <= ((int)server.Now.DayOfWeek + 6) % 7 + 1;

        private static WarhighestBean Bean(Role role, WarhighestTemplateVO level)
        {
            List<BattleNormalSetVO> waves = Waves(role.Server, level);
            return new WarhighestBean
            {
                levelId = level.ID, levelScore = waves.Sum(w => Of(role).Scores.GetValueOrDefault(w.waveID)), gameMode = waves.FirstOrDefault()?.gameMode ?? 0,
                heroId = Pool(role.Server, level)?.ID ?? 0, bossId = waves.FirstOrDefault()?.bossID ?? 0, isOpen = IsOpen(role.Server, level) ? 1 : 0,
            };
        }

        private static List<WarhighestWaveBean> WaveBeans(Role role, WarhighestTemplateVO level)
        {
            List<BattleNormalSetVO> waves = Waves(role.Server, level);
            return waves.Select((w, i) =>
            {
                var best = role.Server.Roles.Values.Select(r => (r, score: Of(r).Scores.GetValueOrDefault(w.waveID))).OrderByDescending(x => x.score).FirstOrDefault();
                return new WarhighestWaveBean
                {
                    waveId = w.waveID, waveIndex = i + 1, gameMode = w.gameMode, mapId = w.mapID, score = Of(role).Scores.GetValueOrDefault(w.waveID),
                    bestRoleName = best.score > 0 ? best.r.Info.name : string.Empty, bestScore = best.score,
                    isOpen = i == 0 || Of(role).Cleared.Contains(waves[i - 1].waveID) ? 1 : 0,
                };
            }).ToList();
        }

        private static int Total(Role role) => Of(role).Scores.Values.Sum();

        /// <summary>The server's roles with a score this week, best first.</summary>
        private static List<WarhighestRankBean> Ranking(GameServer server) =>
            server.Roles.Values.Where(r => Total(r) > 0).OrderByDescending(Total).Select((r, i) => new WarhighestRankBean
            {
                roleKey = r.Info.roleKey, rank = i + 1, roleName = r.Info.name, roleLevel = r.Info.lv, roleVip = r.Info.vipLv, image = r.Info.image, score = Total(r), clubFlag = string.Empty,
            }).ToList();

        private static int RankOf(Role role) => Ranking(role.Server).FirstOrDefault(b => b.roleKey == role.Info.roleKey)?.rank ?? 0;

        private static WarhighestTemplateVO Level(GameServer server, int id) => server.Tables.Rows<WarhighestTemplateVO>().FirstOrDefault(r => r.ID == id);

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_WarHighest_Enter, (s, m) => s.Send(NetMessageType.GC_WarHighest_Enter, new GC_WarHighest_Enter_Msg
            {
                rank = RankOf(s.Role), totleScore = Total(s.Role),
                warhighestList = s.Server.Tables.Rows<WarhighestTemplateVO>().OrderBy(r => r.ID).Select(r => Bean(s.Role, r)).ToList(),
            }));
            server.On(NetMessageType.CG_WarHighest_Wave, (s, m) =>
            {
                WarhighestTemplateVO level = Level(s.Server, s.Read<CG_WarHighest_Wave_Msg>(m).levelId);
                var msg = new GC_WarHighest_Wave_Msg { levelId = level?.ID ?? 0 };
                if (level == null)
                    msg.feedback = War.NotOpen;
                else
                {
                    msg.warhighestWaveList = WaveBeans(s.Role, level);
                    msg.heroXYInfoList = Of(s.Role).Posted.GetValueOrDefault(level.ID) ?? new List<HeroXYInfo>();
                }
                s.Send(NetMessageType.GC_WarHighest_Wave, msg);
            });
            server.On(NetMessageType.CG_WarHighest_Start, (s, m) =>
            {
                CG_WarHighest_Start_Msg req = s.Read<CG_WarHighest_Start_Msg>(m);
                WarhighestTemplateVO level = Level(s.Server, req.levelId);
                WarhighestWaveBean wave = level == null ? null : WaveBeans(s.Role, level).FirstOrDefault(w => w.waveId == req.waveId);
                var msg = new GC_WarHighest_Start_Msg { levelId = req.levelId, waveId = req.waveId };
                if (wave == null || wave.isOpen != 1 || !IsOpen(s.Server, level))
                    msg.feedback = War.NotOpen;
                else
                {
                    Of(s.Role).StartedLevel = req.levelId;
                    Of(s.Role).StartedWave = req.waveId;
                }
                s.Send(NetMessageType.GC_WarHighest_Start, msg);
            });
            server.On(NetMessageType.CG_WarHighest_Hero_In, (s, m) =>
            {
                CG_WarHighest_Hero_In_Msg req = s.Read<CG_WarHighest_Hero_In_Msg>(m);
                WarhighestTemplateVO level = Level(s.Server, req.levelId);
                var msg = new GC_WarHighest_Hero_In_Msg { levelId = req.levelId };
                if (level == null || req.heroXYInfoList.Any(h => !Heroes(Pool(s.Server, level)).Contains((int)h.key)))
                    msg.feedback = War.NotOpen;
                else
                    Of(s.Role).Posted[level.ID] = req.heroXYInfoList;
                s.Send(NetMessageType.GC_WarHighest_Hero_In, msg);
            });
            server.On(NetMessageType.CG_WarHighest_Rank, (s, m) => s.Send(NetMessageType.GC_WarHighest_Rank, new GC_WarHighest_Rank_Msg { rank = RankOf(s.Role), warhighestRank = Ranking(s.Server) }));
        }

        /// <summary>
        /// The started wave's report: its heroes the level's pool, no more kills (ep, a sky level's count)
        /// than its rows spawn. Scored, the wave's best kept; all killed clears it (the next wave opens).
        /// </summary>
        public static void Report(Session s, CG_War_Report_Msg req)
        {
            State state = Of(s.Role);
            WarhighestTemplateVO level = Level(s.Server, state.StartedLevel);
            BattleNormalSetVO row = s.Server.Tables.Rows<BattleNormalSetVO>().FirstOrDefault(r => r.waveID == state.StartedWave);
            int spawnable = row == null ? 0 : row.monster.Split('|', StringSplitOptions.RemoveEmptyEntries).Sum(e => int.Parse(e.Split(',')[3]));
            var report = new GC_War_Report_Msg { waveId = req.warReportInfo.waveId };
            if (level == null || row == null || req.ep < 0 || req.ep > spawnable || req.warReportHeroList.Any(h => !Heroes(Pool(s.Server, level)).Contains(h.heroId)))
            {
                report.feedback = War.NotOpen;
                s.Send(NetMessageType.GC_War_Report, report);
                return;
            }
            state.StartedLevel = state.StartedWave = 0;
            s.Send(NetMessageType.GC_War_Report, report);
            constantTemplateVO c = s.Server.Tables.Rows<constantTemplateVO>().FirstOrDefault();
            int score = (c?.warhighest_basescore ?? 0) + (int)req.ep * (c?.warhighest_monsterscore ?? 0);
            bool cleared = req.ep == spawnable;
            state.Scores[row.waveID] = Math.Max(state.Scores.GetValueOrDefault(row.waveID), score);
            if (cleared)
                state.Cleared.Add(row.waveID);
            s.Role.Push(NetMessageType.GC_WarHighest_Wave_Update, new GC_WarHighest_Wave_Update_Msg { levelId = level.ID, warhighestWave = WaveBeans(s.Role, level) });
            s.Role.Push(NetMessageType.GC_WarHighest_Update, new GC_WarHighest_Update_Msg { rank = RankOf(s.Role), totleScore = Total(s.Role), levelId = level.ID, levelScore = Bean(s.Role, level).levelScore });
            // The settlement shows the fight's score (a JiFeng reward) and a star for each third killed.
            var end = new GC_War_End_Msg { waveId = row.waveID, win = 1, star = spawnable == 0 ? 0 : (int)req.ep * 3 / spawnable, num = 1 };
            end.RewardsList.Add(new RewardsInfo { rewardDataList = { new RewardData { rewardKind = (int)EItemType.JiFeng, rewardCount = score } } });
            s.Send(NetMessageType.GC_War_End, end);
        }
    }
}

// Stand-in for the game server's PVE campaign (the client's WarGCHandler group): the role's progress
// through the chapters and waves of the BattleNormalSet rows, starting a wave (stamina taken), the
// posted heroes, the battle report that the client's own battle engine sends and its settlement
// (stars, exp, gold and the drops of the rows), the star chests, sweeps and resets.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class War : Group
    {
        // Error rows the client shows (ErrorTemplate): too little stamina, a wave not open,
        // a count used up, a chest not earned or taken, too few diamonds, a sweep without three stars.
        public const int NoStamina = -13601, NotOpen = -13602, NoTimes = -13603, NoChest = -13604, NoDiamond = -13605, NoSweep = -13606;

        public class State
        {
            /// <summary>Each wave's stars, fights used today (num) and resets bought.</summary>
            public Dictionary<int, WaveInfo> Waves = new Dictionary<int, WaveInfo>();
            public Dictionary<int, List<HeroXYInfo>> Posted = new Dictionary<int, List<HeroXYInfo>>();
            public HashSet<long> Chests = new HashSet<long>();
            /// <summary>The wave started and not yet reported, and its key.</summary>
            public int Started;
            public long SecrId;
        }

        public static State Of(Role role) => role.State<State>();

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_War_Info, (s, m) => s.Send(NetMessageType.GC_War_Info, Info(s.Role, s.Read<CG_War_Info_Msg>(m).LevelId)));
            server.On(NetMessageType.CG_War_Start, (s, m) =>
            {
                CG_War_Start_Msg req = s.Read<CG_War_Start_Msg>(m);
                if (req.isFast == 1)
                    Sweep(s, req.waveId, req.num);
                else
                    Start(s, req.waveId);
            });
            server.On(NetMessageType.CG_War_Sweeps, (s, m) =>
            {
                CG_War_Sweeps_Msg req = s.Read<CG_War_Sweeps_Msg>(m);
                Sweep(s, req.waveId, req.num);
            });
            server.On(NetMessageType.CG_War_Hero_In, (s, m) =>
            {
                CG_War_Hero_In_Msg req = s.Read<CG_War_Hero_In_Msg>(m);
                var msg = new GC_War_Hero_In_Msg();
                if (req.HeroXYInfoList.Any(h => Heroes.Get(s.Role, h.key) == null))
                    msg.feedback = NotOpen;
                else
                    Of(s.Role).Posted[req.LevelId] = req.HeroXYInfoList;
                s.Send(NetMessageType.GC_War_Hero_In, msg);
            });
            server.On(NetMessageType.CG_War_Report, (s, m) =>
            {
                // A club castle's PVE wave is the club battle's (ClubBattle.Report).
                CG_War_Report_Msg req = s.Read<CG_War_Report_Msg>(m);
                if (!ClubBattle.Report(s, req))
                    Report(s, req);
            });
            server.On(NetMessageType.CG_War_getReward, (s, m) =>
            {
                CG_War_getReward_Msg req = s.Read<CG_War_getReward_Msg>(m);
                s.Send(NetMessageType.GC_War_getReward, new GC_War_getReward_Msg { LevelId = req.LevelId, rewardId = req.rewardId, feedback = Chest(s.Role, req.LevelId, req.rewardId) });
            });
            server.On(NetMessageType.CG_Reset_WaveInfo, (s, m) =>
            {
                int waveId = s.Read<CG_Reset_WaveInfo_Msg>(m).waveId;
                var msg = new GC_Reset_WaveInfo_Msg();
                WaveInfo wave = Of(s.Role).Waves.GetValueOrDefault(waveId);
                BattleResetTemplateVO cost = s.Server.Tables.Rows<BattleResetTemplateVO>().FirstOrDefault(r => r.battleType == 1 && r.frequency == (wave?.resetTimes ?? 0) + 1);
                if (wave == null || cost == null)
                    msg.feedback = NoTimes;
                else if (!s.Role.PayDiamond(cost.useUp))
                    msg.feedback = NoDiamond;
                else
                {
                    wave.resetTimes++;
                    wave.num = 0;
                    msg.WaveInfo = wave;
                    s.Role.PushRes();
                }
                s.Send(NetMessageType.GC_Reset_WaveInfo, msg);
            });
        }

        private static BattleNormalSetVO Row(Role role, int waveId) => role.Server.Tables.Rows<BattleNormalSetVO>().FirstOrDefault(r => r.waveID == waveId);

        /// <summary>The level's open waves (up to the role's max wave) with their stars and counts, its chests and posting.</summary>
        private static GC_War_Info_Msg Info(Role role, int levelId)
        {
            State war = Of(role);
            var msg = new GC_War_Info_Msg { LevelId = levelId, maxWaveId = role.War.maxWave };
            foreach (BattleNormalSetVO row in role.Server.Tables.Rows<BattleNormalSetVO>().Where(r => r.levelID == levelId && r.isXtreme <= 1 && r.waveID <= role.War.maxWave))
                msg.WaveInfoList.Add(Wave(role, row));
            // The chests taken (the client counts a listed chest as taken, state 2 as its own update sets).
            for (int i = 1; i <= 3; i++)
                if (war.Chests.Contains(levelId * 10L + i))
                    msg.GiftInfoList.Add(new GiftInfo { giftId = i, state = 2 });
            msg.HeroXYInfoList = war.Posted.GetValueOrDefault(levelId) ?? new List<HeroXYInfo>();
            return msg;
        }

        private static WaveInfo Wave(Role role, BattleNormalSetVO row)
        {
            State war = Of(role);
            if (!war.Waves.TryGetValue(row.waveID, out WaveInfo wave))
                war.Waves[row.waveID] = wave = new WaveInfo { waveId = row.waveID };
            return wave;
        }

        private static void Start(Session s, int waveId)
        {
            State war = Of(s.Role);
            BattleNormalSetVO row = Row(s.Role, waveId);
            var msg = new GC_War_Start_Msg { waveId = waveId };
            if (row == null || waveId > s.Role.War.maxWave)
                msg.feedback = NotOpen;
            else if (Wave(s.Role, row).num >= row.rePlayTimes)
                msg.feedback = NoTimes;
            else if (s.Role.Physical.physical < row.powerCast)
                msg.feedback = NoStamina;
            else
            {
                TakeStamina(s.Role, row.powerCast);
                war.Started = waveId;
                msg.secrId = war.SecrId = DateTime.UtcNow.Ticks;
            }
            s.Send(NetMessageType.GC_War_Start, msg);
        }

        private static void TakeStamina(Role role, int count)
        {
            role.Physical.physical -= count;
            role.Push(NetMessageType.GC_Update_Physical, new GC_Update_Physical_Msg { physicalInfo = role.Physical });
        }

        /// <summary>
        /// Checks the client's record against the started wave and its rows: the wave, the heroes
        /// (the role's own), no more monsters than the rows spawn. A win is the end point's heart
        /// left (ep) within the wave's time; its stars are by the heart kept.
        /// </summary>
        private static void Report(Session s, CG_War_Report_Msg req)
        {
            State war = Of(s.Role);
            int waveId = req.warReportInfo.waveId;
            BattleNormalSetVO row = Row(s.Role, waveId);
            var report = new GC_War_Report_Msg { waveId = waveId };
            int spawnable = row == null ? 0 : row.monster.Split('|', StringSplitOptions.RemoveEmptyEntries).Sum(e => int.Parse(e.Split(',')[3]));
            if (row == null || war.Started != waveId
                || req.warReportHeroList.Any(h => h.roleKey == s.Role.Info.roleKey && !Heroes.Of(s.Role).List.Any(x => x.heroId == h.heroId))
                || req.warReportMonsterList.Sum(x => x.monsterCount) > spawnable)
            {
                report.feedback = NotOpen;
                s.Send(NetMessageType.GC_War_Report, report);
                return;
            }
            war.Started = 0;
            s.Send(NetMessageType.GC_War_Report, report);
            bool win = req.ep > 0 && (row.time <= 0 || req.warReportInfo.battleTime * 1000 < row.time);
            var end = new GC_War_End_Msg { waveId = waveId, win = win ? 1 : 0, num = 1 };
            end.RewardsList.Add(new RewardsInfo());
            if (win)
            {
                end.star = req.ep >= row.endHP ? 3 : req.ep * 2 >= row.endHP ? 2 : 1;
                WaveInfo wave = Wave(s.Role, row);
                bool first = wave.star == 0;
                wave.star = Math.Max(wave.star, end.star);
                wave.num++;
                Settle(s.Role, row, end.RewardsList[0].rewardDataList);
                if (first && row.nextWaveID != 0 && s.Role.War.maxWave == waveId)
                {
                    s.Role.War.maxWave = row.nextWaveID;
                    s.Role.Push(NetMessageType.GC_Update_RoleWar, new GC_Update_RoleWar_Msg { roleWarBean = s.Role.War });
                    s.Role.Push(NetMessageType.GC_UpdateMaxWaveCount_Info, new GC_UpdateMaxWaveCount_Info_Msg { maxWaveId = row.nextWaveID });
                }
                if (first)
                    s.Role.Push(NetMessageType.GC_UpdateFirstKill_Info, new GC_UpdateFirstKill_Info_Msg { warFirstKillInfoList = { new WarFirstKillInfo { waveId = waveId, roleName = s.Role.Info.name, clubFlag = string.Empty } } });
                s.Role.Push(NetMessageType.GC_War_Info, Info(s.Role, row.levelID));
            }
            s.Send(NetMessageType.GC_War_End, end);
        }

        /// <summary>The wave's exp and gold, and one drop of each of its spoils rows (by weight), given and listed.</summary>
        private static void Settle(Role role, BattleNormalSetVO row, List<RewardData> list)
        {
            Items.Give(role, (int)EItemType.PlayerExp, 0, row.exp);
            Items.Give(role, (int)EItemType.Gold, 0, row.money);
            list.Add(new RewardData { rewardKind = (int)EItemType.PlayerExp, rewardCount = row.exp });
            list.Add(new RewardData { rewardKind = (int)EItemType.Gold, rewardCount = row.money });
            var random = new Random();
            foreach (string id in (row.spoils ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                BattleSpoilsTemplateVO spoils = role.Server.Tables.Rows<BattleSpoilsTemplateVO>().FirstOrDefault(r => r.spoilsID == int.Parse(id));
                if (spoils == null)
                    continue;
                var items = Enumerable.Range(1, 10).Select(i => new[] { Field(spoils, "item" + i + "Type"), Field(spoils, "item" + i + "ID"), Field(spoils, "item" + i + "Count"), Field(spoils, "item" + i + "Weight") }).Where(x => x[1] != 0).ToList();
                int pick = random.Next(Math.Max(1, items.Sum(x => x[3])));
                int[] item = items.FirstOrDefault(x => (pick -= x[3]) < 0);
                if (item == null)
                    continue;
                Items.Give(role, item[0], item[1], item[2]);
                list.Add(new RewardData { rewardKind = item[0], rewardId = item[1], rewardCount = item[2] });
            }
        }

        private static int Field(BattleSpoilsTemplateVO row, string name) => (int)typeof(BattleSpoilsTemplateVO).GetField(name).GetValue(row);

        /// <summary>A three-star wave's rewards, num times, for its stamina.</summary>
        private static void Sweep(Session s, int waveId, int num)
        {
            BattleNormalSetVO row = Row(s.Role, waveId);
            WaveInfo wave = row == null ? null : Of(s.Role).Waves.GetValueOrDefault(waveId);
            var end = new GC_War_End_Msg { waveId = waveId, isFast = 1, num = num };
            if (wave == null || wave.star < 3 || num <= 0)
                end.feedback = NoSweep;
            else if (wave.num + num > row.rePlayTimes)
                end.feedback = NoTimes;
            else if (s.Role.Physical.physical < row.powerCast * num)
                end.feedback = NoStamina;
            else
            {
                TakeStamina(s.Role, row.powerCast * num);
                wave.num += num;
                end.win = 1;
                end.star = wave.star;
                for (int i = 0; i < num; i++)
                {
                    var rewards = new RewardsInfo();
                    Settle(s.Role, row, rewards.rewardDataList);
                    end.RewardsList.Add(rewards);
                }
                s.Role.Push(NetMessageType.GC_War_Info, Info(s.Role, row.levelID));
            }
            s.Send(NetMessageType.GC_War_End, end);
        }

        /// <summary>A level's star chest: earned by the stars of its waves, taken once; its items given.</summary>
        private static int Chest(Role role, int levelId, int rewardId)
        {
            BattleLevelInfoVO level = role.Server.Tables.Rows<BattleLevelInfoVO>().FirstOrDefault(r => r.levelID == levelId);
            int[] needs = level == null ? new int[0] : new[] { level.levelGiftSet1, level.levelGiftSet2, level.levelGiftSet3 };
            int stars = Info(role, levelId).WaveInfoList.Sum(w => w.star);
            if (rewardId < 1 || rewardId > needs.Length || needs[rewardId - 1] == 0 || stars < needs[rewardId - 1] || Of(role).Chests.Contains(levelId * 10L + rewardId))
                return NoChest;
            Of(role).Chests.Add(levelId * 10L + rewardId);
            string items = rewardId == 1 ? level.starGift1 : rewardId == 2 ? level.starGift2 : level.starGift3;
            foreach (string entry in items.Split('|', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = entry.Split(',');
                Items.Give(role, int.Parse(f[0]), int.Parse(f[1]), int.Parse(f[2]));
            }
            role.Push(NetMessageType.GC_War_Info, Info(role, levelId));
            return 0;
        }
    }
}

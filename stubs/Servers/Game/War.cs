// Stand-in for the game server's PVE campaign (the client's WarGCHandler group): the role's progress
// through the chapters and waves of the BattleNormalSet rows, starting a wave (stamina taken), the
// posted heroes, the battle report that the client's own battle engine sends and its settlement
// (stars, exp, gold and the drops of the rows), the star chests, sweeps and resets. Elite (isXtreme 3)
// and nightmare (isXtreme 4) waves: a won wave opens the elite wave its row names (xtremeWave) and an
// elite wave the nightmare one (hardWaveID); they are pushed at login, after each change and at the
// server's day change (with the levels' waves and the role's war, the day's tries afresh), fought
// while the function of their NewFunction row is open and the day's tries last (the constant row's
// eliteBattle / hardBattle plus those bought, by the BattleReset rows up to the VIP row), their chapter
// chests by the BattleChapter rows. A wave with a BattlePvPCheck row is opened by a PvP fight of the
// arena lineup against the other role the row names (robotID).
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
            /// <summary>The chests taken: a level's (level * 10 + chest), an elite or nightmare chapter's (kind * 1000000 + chapter * 10 + chest).</summary>
            public HashSet<long> Chests = new HashSet<long>();
            /// <summary>The wave started and not yet reported, and its key.</summary>
            public int Started;
            public long SecrId;
            /// <summary>The day counted (from 05:00 server time): the waves' tries and resets and the role's elite and nightmare tries are the day's.</summary>
            public DateTime Day;
            /// <summary>The fights at each kind's newest wave (the role's max wave), which its map marks until it is won.</summary>
            public Dictionary<int, int> Tries = new Dictionary<int, int>();
        }

        public const int Elite = 3, Nightmare = 4;
        /// <summary>The NewFunction rows that open the elite and nightmare waves.</summary>
        public const int EliteFunction = 42, NightmareFunction = 71;

        public static State Of(Role role)
        {
            State war = role.State<State>();
            DateTime day = role.Server.Today;
            if (war.Day != day)
            {
                war.Day = day;
                foreach (WaveInfo wave in war.Waves.Values)
                    wave.num = wave.resetTimes = 0;
                role.War.eliteWaveUseTimes = role.War.eleteWaveBuyTimes = role.War.hardWaveUseTimes = role.War.hardWaveBuyTimes = 0;
            }
            return war;
        }

        public override void Register(GameServer server)
        {
            server.AtLogin(s =>
            {
                s.Send(NetMessageType.GC_War_Xtreme_Info, new GC_War_Xtreme_Info_Msg { maxWaveId = s.Role.War.maxWaveEssence, fightNum = Of(s.Role).Tries.GetValueOrDefault(s.Role.War.maxWaveEssence), WaveInfoList = Waves(s.Role, Elite), eliteWaveGiftList = Gifts(s.Role, Elite) });
                s.Send(NetMessageType.GC_War_HardWave_Info, new GC_War_HardWave_Info_Msg { maxWaveId = s.Role.War.maxHardWave, fightNum = Of(s.Role).Tries.GetValueOrDefault(s.Role.War.maxHardWave), WaveInfoList = Waves(s.Role, Nightmare), hardWaveGiftList = Gifts(s.Role, Nightmare) });
            });
            server.AtDayChange(s =>
            {
                // The day's tries and resets afresh, where the client keeps them: each level it asked for once, the elite and nightmare lists and the role's war.
                foreach (int level in Of(s.Role).Waves.Keys.Select(id => Row(s.Role, id)).Where(r => r?.isXtreme <= 1).Select(r => r.levelID).Distinct().ToList())
                    s.Send(NetMessageType.GC_War_Info, Info(s.Role, level));
                s.Send(NetMessageType.GC_UpdateWar_Xtreme_Info, new GC_UpdateWar_Xtreme_Info_Msg { WaveInfoList = Waves(s.Role, Elite) });
                s.Send(NetMessageType.GC_UpdateWar_HardWave_Info, new GC_UpdateWar_HardWave_Info_Msg { WaveInfoList = Waves(s.Role, Nightmare) });
                s.Send(NetMessageType.GC_Update_RoleWar, new GC_Update_RoleWar_Msg { roleWarBean = s.Role.War });
            });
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
                // A strongest-hero wave (Warhighest.cs) and a club castle's PVE wave (ClubBattle.Report) report through the same request.
                CG_War_Report_Msg req = s.Read<CG_War_Report_Msg>(m);
                if (Warhighest.Started(s.Role) != 0 && Warhighest.Started(s.Role) == req.warReportInfo.waveId)
                    Warhighest.Report(s, req);
                else if (!ClubBattle.Report(s, req))
                    Report(s, req);
            });
            server.On(NetMessageType.CG_War_getReward, (s, m) =>
            {
                CG_War_getReward_Msg req = s.Read<CG_War_getReward_Msg>(m);
                s.Send(NetMessageType.GC_War_getReward, new GC_War_getReward_Msg { LevelId = req.LevelId, rewardId = req.rewardId, feedback = Chest(s.Role, req.LevelId, req.rewardId) });
            });
            server.On(NetMessageType.CG_EliteWar_getReward, (s, m) =>
            {
                CG_EliteWar_getReward_Msg req = s.Read<CG_EliteWar_getReward_Msg>(m);
                int feedback = Chest(s, Elite, req.chapterId, req.rewardId);
                s.Send(NetMessageType.GC_UpdateEliteWar_Gift_Info, new GC_UpdateEliteWar_Gift_Info_Msg { feedback = feedback, eliteWaveGiftList = Gifts(s.Role, Elite) });
            });
            server.On(NetMessageType.CG_HardWave_getReward, (s, m) =>
            {
                CG_HardWave_getReward_Msg req = s.Read<CG_HardWave_getReward_Msg>(m);
                int feedback = Chest(s, Nightmare, req.chapterId, req.rewardId);
                s.Send(NetMessageType.GC_UpdateHardWave_Gift_Info, new GC_UpdateHardWave_Gift_Info_Msg { feedback = feedback, hardWaveGiftList = Gifts(s.Role, Nightmare) });
            });
            server.On(NetMessageType.CG_Buy_EliteWaveTimes, (s, m) => Buy(s, Elite));
            server.On(NetMessageType.CG_Buy_HardWaveTimes, (s, m) => Buy(s, Nightmare));
            server.On(NetMessageType.CG_Pvp_CheckInfo, (s, m) => PvpCheck(s, s.Read<CG_Pvp_CheckInfo_Msg>(m).waveId));
            server.On(NetMessageType.CG_Reset_WaveInfo, (s, m) =>
            {
                // A wave's tries back for diamonds: by the BattleReset rows of its kind (1 normal, 4 elite,
                // 6 nightmare) for the next reset, as many a day as the VIP row allows.
                int waveId = s.Read<CG_Reset_WaveInfo_Msg>(m).waveId;
                var msg = new GC_Reset_WaveInfo_Msg();
                BattleNormalSetVO row = Row(s.Role, waveId);
                WaveInfo wave = Of(s.Role).Waves.GetValueOrDefault(waveId);
                VipPrivilegeTemplateVO vip = Vip(s.Role);
                int kind = row?.isXtreme ?? 0;
                int limit = kind == Elite ? vip?.replicaReset3 ?? 0 : kind == Nightmare ? vip?.hardReset2 ?? 0 : vip?.replicaReset ?? 0;
                BattleResetTemplateVO cost = wave == null ? null : Cost(s.Role, kind == Elite ? FbReset.EliteReset : kind == Nightmare ? FbReset.NightmareReset : FbReset.NormalReset, wave.resetTimes + 1);
                if (wave == null || cost == null || wave.resetTimes >= limit)
                    msg.feedback = NoTimes;
                else if (!s.Role.PayDiamond(cost.useUp))
                    msg.feedback = NoDiamond;
                else
                {
                    wave.resetTimes++;
                    wave.num = 0;
                    msg.WaveInfo = wave;
                    s.Role.PushRes();
                    if (kind == Nightmare)
                        PushWaves(s.Role, row);
                }
                s.Send(NetMessageType.GC_Reset_WaveInfo, msg);
            });
        }

        /// <summary>FbResetUIPanel's kinds of the BattleReset rows.</summary>
        private static class FbReset
        {
            public const int NormalReset = 1, EliteBuy = 2, EliteReset = 4, NightmareBuy = 5, NightmareReset = 6;
        }

        private static VipPrivilegeTemplateVO Vip(Role role) => role.Server.Tables.Rows<VipPrivilegeTemplateVO>().FirstOrDefault(r => r.ID == role.Info.vipLv + 1);

        private static BattleResetTemplateVO Cost(Role role, int battleType, int frequency) => role.Server.Tables.Rows<BattleResetTemplateVO>().FirstOrDefault(r => r.battleType == battleType && r.frequency == frequency);

        /// <summary>The elite or nightmare tries left today: the constant row's, plus those bought, less those used (no limit for normal waves).</summary>
        private static int TriesLeft(Role role, int kind)
        {
            Of(role);
            constantTemplateVO c = role.Server.Tables.Rows<constantTemplateVO>().FirstOrDefault();
            return kind == Elite ? (c?.eliteBattle ?? 0) + role.War.eleteWaveBuyTimes - role.War.eliteWaveUseTimes
                : kind == Nightmare ? (c?.hardBattle ?? 0) + role.War.hardWaveBuyTimes - role.War.hardWaveUseTimes : int.MaxValue;
        }

        /// <summary>Elite or nightmare tries bought for the BattleReset row's diamonds (2, 5), as many a day as the VIP row allows; the role's war pushed.</summary>
        private static void Buy(Session s, int kind)
        {
            RoleWarBean war = s.Role.War;
            Of(s.Role);
            VipPrivilegeTemplateVO vip = Vip(s.Role);
            int bought = kind == Elite ? war.eleteWaveBuyTimes : war.hardWaveBuyTimes;
            int limit = kind == Elite ? vip?.replicaReset2 ?? 0 : vip?.hardReset1 ?? 0;
            BattleResetTemplateVO cost = Cost(s.Role, kind == Elite ? FbReset.EliteBuy : FbReset.NightmareBuy, bought + 1);
            var msg = new GC_Update_RoleWar_Msg { roleWarBean = war };
            if (cost == null || bought >= limit)
                msg.feedback = NoTimes;
            else if (!s.Role.PayDiamond(cost.useUp))
                msg.feedback = NoDiamond;
            else
            {
                if (kind == Elite)
                    war.eleteWaveBuyTimes++;
                else
                    war.hardWaveBuyTimes++;
                s.Role.PushRes();
            }
            s.Send(NetMessageType.GC_Update_RoleWar, msg);
        }

        /// <summary>
        /// A PvP check: the arena lineup against the other role of the wave's BattlePvPCheck row, replayed by
        /// the client (GC_Grab_Result 23 won / 24 lost, GC_PVP_Battle); a win unlocks the wave (isPvp).
        /// </summary>
        private static void PvpCheck(Session s, int waveId)
        {
            BattlePvPCheckTemplateVO check = s.Server.Tables.Rows<BattlePvPCheckTemplateVO>().FirstOrDefault(r => r.ID == waveId);
            BattleNormalSetVO row = Row(s.Role, waveId);
            Others robot = check == null ? null : Others.Get(s.Server, check.robotID);
            List<HeroAttributeBean> lineup = Arena.LineupOf(s.Role);
            int feedback = row == null || robot == null || !IsOpen(s.Role, row) ? NotOpen : lineup.Count == 0 ? Arena.NoLineup : 0;
            if (feedback != 0)
            {
                s.Send(NetMessageType.GC_Update_WavePvp, new GC_Update_WavePvp_Msg { feedback = feedback, WaveInfo = new WaveInfo { waveId = waveId } });
                return;
            }
            GC_PVP_Battle_Msg record = PvpBattle.Fight(s.Server, Arena.SideOf(s.Role, lineup), Arena.SideOf(Others.Facing(s.Role, robot)));
            PvpBattle.Store(s.Role, record);
            WaveInfo wave = Wave(s.Role, row);
            if (record.iswin == 1)
                wave.isPvp = 1;
            s.Send(NetMessageType.GC_Update_WavePvp, new GC_Update_WavePvp_Msg { WaveInfo = wave });
            s.Send(NetMessageType.GC_Grab_Result, new GC_Grab_Result_Msg { status = record.iswin == 1 ? 23 : 24 });
            s.Send(NetMessageType.GC_PVP_Battle, record);
        }

        /// <summary>Whether the role has reached the wave: by its kind's max wave, and the kind's function open.</summary>
        private static bool IsOpen(Role role, BattleNormalSetVO row)
            => row.isXtreme == Elite ? row.waveID <= role.War.maxWaveEssence && role.OpenFunctions.Contains(EliteFunction)
            : row.isXtreme == Nightmare ? row.waveID <= role.War.maxHardWave && role.OpenFunctions.Contains(NightmareFunction)
            : row.waveID <= role.War.maxWave;

        /// <summary>The elite or nightmare waves reached, with their stars and counts.</summary>
        private static List<WaveInfo> Waves(Role role, int kind)
            => role.Server.Tables.Rows<BattleNormalSetVO>().Where(r => r.isXtreme == kind && r.waveID <= (kind == Elite ? role.War.maxWaveEssence : role.War.maxHardWave)).Select(r => Wave(role, r)).ToList();

        /// <summary>The elite or nightmare chapters' chests taken (the client counts a listed chest as taken).</summary>
        private static List<EliteWaveGiftInfo> Gifts(Role role, int kind)
            => role.Server.Tables.Rows<BattleChapterTemplateVO>().Where(r => r.levelType == (kind == Elite ? 1 : 2)).Select(r => new EliteWaveGiftInfo
            {
                chapterId = r.levelID,
                giftInfoList = Enumerable.Range(1, 3).Where(i => Of(role).Chests.Contains(kind * 1000000L + r.levelID * 10 + i)).Select(i => new GiftInfo { giftId = i, state = 2 }).ToList(),
            }).ToList();

        /// <summary>The wave's list after a change: its level's for a normal wave, the elite or nightmare list's update.</summary>
        private static void PushWaves(Role role, BattleNormalSetVO row)
        {
            if (row.isXtreme == Elite)
                role.Push(NetMessageType.GC_UpdateWar_Xtreme_Info, new GC_UpdateWar_Xtreme_Info_Msg { WaveInfoList = Waves(role, Elite) });
            else if (row.isXtreme == Nightmare)
                role.Push(NetMessageType.GC_UpdateWar_HardWave_Info, new GC_UpdateWar_HardWave_Info_Msg { WaveInfoList = Waves(role, Nightmare) });
            else
                role.Push(NetMessageType.GC_War_Info, Info(role, row.levelID));
        }

        private static BattleNormalSetVO Row(Role role, int waveId) => role.Server.Tables.Rows<BattleNormalSetVO>().FirstOrDefault(r => r.waveID == waveId);

        /// <summary>The level's open waves (up to the role's max wave) with their stars and counts, its chests and posting.</summary>
        private static GC_War_Info_Msg Info(Role role, int levelId)
        {
            State war = Of(role);
            var msg = new GC_War_Info_Msg { LevelId = levelId, maxWaveId = role.War.maxWave, fightNum = war.Tries.GetValueOrDefault(role.War.maxWave) };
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
            if (row == null || !IsOpen(s.Role, row))
                msg.feedback = NotOpen;
            else if (Wave(s.Role, row).num >= row.rePlayTimes || TriesLeft(s.Role, row.isXtreme) <= 0)
                msg.feedback = NoTimes;
            else if (Physical.Of(s.Role).physical < row.powerCast)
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
            Physical.Add(role, -count, 0);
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
                bool changed = UseTries(s.Role, row, 1);
                if (first && row.isXtreme < Elite && row.nextWaveID != 0 && s.Role.War.maxWave == waveId)
                {
                    s.Role.War.maxWave = row.nextWaveID;
                    changed = true;
                    s.Role.Push(NetMessageType.GC_UpdateMaxWaveCount_Info, new GC_UpdateMaxWaveCount_Info_Msg { maxWaveId = row.nextWaveID });
                }
                // A first win opens the elite wave a wave names (the next one for an elite wave), and the nightmare wave an elite wave names (the next for a nightmare one).
                if (first && row.isXtreme != Nightmare && row.xtremeWave > s.Role.War.maxWaveEssence)
                {
                    s.Role.War.maxWaveEssence = row.xtremeWave;
                    s.Role.Push(NetMessageType.GC_UpdateWar_Xtreme_Info, new GC_UpdateWar_Xtreme_Info_Msg { WaveInfoList = Waves(s.Role, Elite) });
                    changed = true;
                }
                if (first && row.isXtreme >= Elite && row.hardWaveID > s.Role.War.maxHardWave)
                {
                    s.Role.War.maxHardWave = row.hardWaveID;
                    s.Role.Push(NetMessageType.GC_UpdateWar_HardWave_Info, new GC_UpdateWar_HardWave_Info_Msg { WaveInfoList = Waves(s.Role, Nightmare) });
                    changed = true;
                }
                if (changed)
                    s.Role.Push(NetMessageType.GC_Update_RoleWar, new GC_Update_RoleWar_Msg { roleWarBean = s.Role.War });
                if (first)
                    s.Role.Push(NetMessageType.GC_UpdateFirstKill_Info, new GC_UpdateFirstKill_Info_Msg { warFirstKillInfoList = { new WarFirstKillInfo { waveId = waveId, roleName = s.Role.Info.name, clubFlag = string.Empty } } });
                PushWaves(s.Role, row);
            }
            int max = row.isXtreme == Elite ? s.Role.War.maxWaveEssence : row.isXtreme == Nightmare ? s.Role.War.maxHardWave : s.Role.War.maxWave;
            if (max == waveId)
            {
                war.Tries[waveId] = war.Tries.GetValueOrDefault(waveId) + 1;
                s.Role.Push(NetMessageType.GC_UpdateMaxWaveCount_Info, new GC_UpdateMaxWaveCount_Info_Msg { maxWaveId = waveId, fightNum = war.Tries[waveId] });
            }
            s.Send(NetMessageType.GC_War_End, end);
        }

        /// <summary>The wave's gold, the role's exp (level times the wave's stamina) and the heroes' exp (its exp), as its detail lists them, and one drop of each of its spoils rows (by weight), given and listed.</summary>
        private static void Settle(Role role, BattleNormalSetVO row, List<RewardData> list)
        {
            int playerExp = role.Info.lv * row.powerCast;
            list.Add(new RewardData { rewardKind = (int)EItemType.Gold, rewardCount = row.money });
            list.Add(new RewardData { rewardKind = (int)EItemType.PlayerExp, rewardCount = playerExp });
            list.Add(new RewardData { rewardKind = (int)EItemType.HeroExp, rewardCount = row.exp });
            Items.Give(role, (int)EItemType.Gold, 0, row.money);
            Items.Give(role, (int)EItemType.PlayerExp, 0, playerExp);
            Items.Give(role, (int)EItemType.HeroExp, 0, row.exp);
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

        /// <summary>Counts an elite or nightmare wave's fights against the role's tries of the day; true when counted.</summary>
        private static bool UseTries(Role role, BattleNormalSetVO row, int num)
        {
            if (row.isXtreme == Elite)
                role.War.eliteWaveUseTimes += num;
            else if (row.isXtreme == Nightmare)
                role.War.hardWaveUseTimes += num;
            return row.isXtreme >= Elite;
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
            else if (wave.num + num > row.rePlayTimes || TriesLeft(s.Role, row.isXtreme) < num)
                end.feedback = NoTimes;
            else if (Physical.Of(s.Role).physical < row.powerCast * num)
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
                if (UseTries(s.Role, row, num))
                    s.Role.Push(NetMessageType.GC_Update_RoleWar, new GC_Update_RoleWar_Msg { roleWarBean = s.Role.War });
                PushWaves(s.Role, row);
            }
            s.Send(NetMessageType.GC_War_End, end);
        }

        /// <summary>A level's star chest: earned by the stars of its waves, taken once; its items given.</summary>
        private static int Chest(Role role, int levelId, int rewardId)
        {
            BattleLevelInfoVO level = role.Server.Tables.Rows<BattleLevelInfoVO>().FirstOrDefault(r => r.levelID == levelId);
            int[] needs = level == null ? new int[0] : new[] { level.levelGiftSet1, level.levelGiftSet2, level.levelGiftSet3 };
            int stars = Info(role, levelId).WaveInfoList.Sum(w => w.star);
            if (!Take(role, levelId * 10L + rewardId, needs, rewardId, stars, rewardId == 1 ? level?.starGift1 : rewardId == 2 ? level?.starGift2 : level?.starGift3))
                return NoChest;
            role.Push(NetMessageType.GC_War_Info, Info(role, levelId));
            return 0;
        }

        /// <summary>An elite or nightmare chapter's chest: by the BattleChapter row of its kind and the stars of the kind's waves in the chapter; the items shown (GC_Sys_Reward).</summary>
        private static int Chest(Session s, int kind, int chapter, int rewardId)
        {
            BattleChapterTemplateVO row = s.Server.Tables.Rows<BattleChapterTemplateVO>().FirstOrDefault(r => r.levelType == (kind == Elite ? 1 : 2) && r.levelID == chapter);
            int[] needs = row == null ? new int[0] : new[] { row.chapterGiftSet1, row.chapterGiftSet2, row.chapterGiftSet3 };
            int stars = Waves(s.Role, kind).Where(w => (w.waveId / 100 - 1) / 10 + 1 == chapter).Sum(w => w.star);
            string items = rewardId == 1 ? row?.starGift1 : rewardId == 2 ? row?.starGift2 : row?.starGift3;
            if (!Take(s.Role, kind * 1000000L + chapter * 10 + rewardId, needs, rewardId, stars, items))
                return NoChest;
            var shown = new GC_Sys_Reward_Msg();
            foreach (string[] f in items.Split('|', StringSplitOptions.RemoveEmptyEntries).Select(e => e.Split(',')))
                shown.rewardList.Add(new RewardData { rewardKind = int.Parse(f[0]), rewardId = int.Parse(f[1]), rewardCount = int.Parse(f[2]) });
            s.Send(NetMessageType.GC_Sys_Reward, shown);
            return 0;
        }

        /// <summary>Takes a chest once its stars are reached and it is not yet taken, and gives its items.</summary>
        private static bool Take(Role role, long key, int[] needs, int rewardId, int stars, string items)
        {
            if (rewardId < 1 || rewardId > needs.Length || needs[rewardId - 1] == 0 || stars < needs[rewardId - 1] || Of(role).Chests.Contains(key))
                return false;
            Of(role).Chests.Add(key);
            foreach (string entry in items.Split('|', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = entry.Split(',');
                Items.Give(role, int.Parse(f[0]), int.Parse(f[1]), int.Parse(f[2]));
            }
            return true;
        }
    }
}

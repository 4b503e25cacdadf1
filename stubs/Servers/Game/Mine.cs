// Stand-in for the game server's mine war (MineGCHandler group): the mines of the mine rows, held by
// the server's other roles and by the player's role, each holder with the time since it took the
// mine. A page of an area (CG_Tab_Data) lists the held mines of that page and the role's own mines;
// a mine's detail (CG_Mine_Data) its holder and yield: the mine row's rate (the produce row's per
// minute times the row's ratio) over the minutes held, of which the produce row of the hours held
// gives the share that can be robbed; each helper adds a tenth to the rate. A role occupies an empty
// mine (CG_Mine_Occupy) or helps on a held one (CG_Mine_Help, up to the row's helpers), one mine an
// area, paying the row's cost to occupy. The owner sets the hours to mine (CG_Mine_SetTime; a day when
// unset), kicks a helper (CG_Mine_Kick) or gives the mine up (CG_Mine_GiveUp), a helper leaves
// (CG_Mine_Helper_GiveUp); when the hours are up, or at a give-up, loss or kick, the owner is paid the
// yield and each helper the constant row's share of it. A loot (CG_Mine_Loot) or a strike back from
// the log (CG_Mine_BeatBack) is a fight against the holder's lineup: a win takes the mine and the
// robbable share. Each of these is written into the logs (CG_Mine_LogData): the roles' own, and the
// server's of what everyone did. The other roles move on the players' mines by themselves (OthersMove):
// one helps on a mine held ten minutes, one loots a mine held an hour.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using com.game.module.net;

namespace Servers.Game
{
    public class Mine : Group
    {
        /// <summary>The role's status on a mine, as MyMineData reads it.</summary>
        public const int Helper = 0, Owner = 1;
        /// <summary>Refusals (ErrorTemplate rows): a mine in the area held already, too little currency, the mine held.</summary>
        public const int AreaHeld = -14601, TooLittle = -14602, MineHeld = -14603;
        /// <summary>Refusals: the helpers full, not the role's to do, no arena lineup, the mine held by someone else by now.</summary>
        public const int HelpersFull = -14604, NotYours = -14605, NoLineup = -14606, Changed = -14607;
        /// <summary>The log entries' statuses, as GrabMineMessageMyItem reads them, and a log's type: a helper's or an owner's.</summary>
        public const int Seized = 0, TookEmpty = 1, Ended = 2, Kicked = 3, Robbed = 4;
        /// <summary>GC_Grab_Result's statuses for a loot and a strike back, won or lost (PVPResultPanel).</summary>
        public const int LootWon = 37, LootLost = 38, BeatBackWon = 39, BeatBackLost = 40;

        public class Holding
        {
            public long Uid;
            public string Name;
            public int Level, Vip;
            public long Power;
            public DateTime Since;
            public int SetTime;
            public List<HelperData> Helpers = new List<HelperData>();
            /// <summary>Whether the other roles have helped on it, and looted it (each once a holding).</summary>
            public bool Helped, Looted;
        }

        /// <summary>The logs: each role's own by role key, and the server's (key 0).</summary>
        public class Logs
        {
            public Dictionary<long, List<MineLogData>> ByRole = new Dictionary<long, List<MineLogData>>();
        }

        private static readonly ConditionalWeakTable<GameServer, Logs> logs = new ConditionalWeakTable<GameServer, Logs>();

        private static readonly ConditionalWeakTable<GameServer, Dictionary<int, Holding>> held = new ConditionalWeakTable<GameServer, Dictionary<int, Holding>>();

        /// <summary>The held mines by mine id; at first the weakest other roles hold the second mine of each area.</summary>
        public static Dictionary<int, Holding> Of(GameServer server) => held.GetValue(server, s =>
        {
            var mines = new Dictionary<int, Holding>();
            List<Others> others = Others.Of(s);
            foreach (var (row, other) in new[] { 1, 2 }.Select(a => s.Tables.Rows<mineTemplateVO>().Where(r => r.areaid == a && r.tab == 1).OrderBy(r => r.position).Skip(1).FirstOrDefault())
                         .Where(r => r != null).Zip(others.AsEnumerable().Reverse()))
                mines[row.ID] = new Holding { Uid = other.Info.roleKey, Name = other.Info.name, Level = other.Info.lv, Vip = other.Info.vipLv, Power = other.Power, Since = s.Now };
            return mines;
        });

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Tab_Data, (s, m) =>
            {
                var req = s.Read<CG_Tab_Data_Msg>(m);
                Dictionary<int, Holding> mines = Settled(s.Server);
                var reply = new GC_Tab_Data_Msg { tab = req.tab, areaId = req.areaId };
                foreach (mineTemplateVO row in s.Server.Tables.Rows<mineTemplateVO>().Where(r => r.tab == req.tab && r.areaid == req.areaId))
                    if (mines.TryGetValue(row.ID, out Holding h))
                        reply.mineList.Add(new MineData { uid = h.Uid, name = h.Name, level = h.Level, viplvl = h.Vip, fightPower = Others.Get(s.Server, h.Uid) is Others o ? Others.Facing(s.Role, o).Power : h.Power, mineId = row.ID, time = (int)(s.Server.Now - h.Since).TotalSeconds });
                foreach (var mine in mines.Where(p => p.Value.Uid == s.Role.Info.roleKey || p.Value.Helpers.Any(x => x.uid == s.Role.Info.roleKey)))
                    reply.infoList.Add(new MyMineInfo { mineId = mine.Key, status = mine.Value.Uid == s.Role.Info.roleKey ? Owner : Helper });
                s.Send(NetMessageType.GC_Tab_Data, reply);
            });
            server.On(NetMessageType.CG_Mine_Data, (s, m) =>
            {
                var req = s.Read<CG_Mine_Data_Msg>(m);
                var reply = new GC_Mine_Data_Msg { mineId = req.mineId, name = string.Empty };
                mineTemplateVO row = s.Server.Tables.Rows<mineTemplateVO>().FirstOrDefault(r => r.ID == req.mineId);
                if (row != null && Settled(s.Server).TryGetValue(row.ID, out Holding h))
                {
                    reply.uid = h.Uid; reply.name = h.Name; reply.level = h.Level; reply.viplvl = h.Vip; reply.fightPower = Others.Get(s.Server, h.Uid) is Others o ? Others.Facing(s.Role, o).Power : h.Power; reply.setTime = h.SetTime;
                    (reply.time, reply.speed, reply.outPut, reply.caRob) = Yield(s.Server, row, h);
                    foreach (HelperData helper in h.Helpers)
                        helper.outPut = Share(s.Server, reply.outPut);
                    reply.helperList.AddRange(h.Helpers);
                }
                s.Send(NetMessageType.GC_Mine_Data, reply);
            });
            server.On(NetMessageType.CG_Mine_Occupy, (s, m) =>
            {
                var req = s.Read<CG_Mine_Occupy_Msg>(m);
                Dictionary<int, Holding> mines = Settled(s.Server);
                List<mineTemplateVO> rows = s.Server.Tables.Rows<mineTemplateVO>();
                mineTemplateVO row = rows.FirstOrDefault(r => r.ID == req.mineId);
                var reply = new GC_Mine_Occupy_Msg { mineId = req.mineId };
                if (row == null || mines.ContainsKey(row.ID))
                    reply.feedback = MineHeld;
                else if (InArea(s.Server, s.Role, row.areaid))
                    reply.feedback = AreaHeld;
                else if (!Items.Take(s.Role, row.costtype, row.costId, row.costnum))
                    reply.feedback = TooLittle;
                else
                {
                    mines[row.ID] = HoldingOf(s.Role);
                    Log(s.Server, s.Role.Info.roleKey, new MineLogData { type = Owner, status = TookEmpty, mineId = row.ID });
                    Log(s.Server, 0, new MineLogData { handelName = s.Role.Info.name, eventName = "占领", mineId = row.ID });
                }
                s.Send(NetMessageType.GC_Mine_Occupy, reply);
            });
            server.On(NetMessageType.CG_Mine_Help, (s, m) =>
            {
                var req = s.Read<CG_Mine_Help_Msg>(m);
                s.Send(NetMessageType.GC_Mine_Help, new GC_Mine_Help_Msg { feedback = Help(s.Role, req.mineId), mineId = req.mineId });
            });
            server.On(NetMessageType.CG_Mine_Kick, (s, m) =>
            {
                var req = s.Read<CG_Mine_Kick_Msg>(m);
                Holding h = Settled(s.Server).TryGetValue(req.mineId, out Holding held) && held.Uid == s.Role.Info.roleKey ? held : null;
                HelperData helper = h?.Helpers.FirstOrDefault(x => x.uid == req.uid);
                if (helper != null)
                {
                    Leave(s.Server, req.mineId, h, helper, Output(s.Server, req.mineId, h), new MineLogData { handelUid = h.Uid, handelName = h.Name, type = Helper, status = Kicked });
                    Log(s.Server, 0, new MineLogData { handelName = helper.name, eventName = "被请离", mineId = req.mineId });
                }
                s.Send(NetMessageType.GC_Mine_Kick, new GC_Mine_Kick_Msg { feedback = helper == null ? NotYours : 0, uid = req.uid, mineId = req.mineId });
            });
            server.On(NetMessageType.CG_Mine_SetTime, (s, m) =>
            {
                var req = s.Read<CG_Mine_SetTime_Msg>(m);
                Holding h = Settled(s.Server).TryGetValue(req.mineId, out Holding held) && held.Uid == s.Role.Info.roleKey ? held : null;
                bool fits = h != null && req.time >= 1 && req.time <= 24 && req.time * 3600 > (s.Server.Now - h.Since).TotalSeconds;
                if (fits)
                    h.SetTime = req.time;
                s.Send(NetMessageType.GC_Mine_SetTime, new GC_Mine_SetTime_Msg { feedback = fits ? 0 : NotYours, mineId = req.mineId, time = req.time });
            });
            server.On(NetMessageType.CG_Mine_GiveUp, (s, m) =>
            {
                var req = s.Read<CG_Mine_GiveUp_Msg>(m);
                bool mine = Settled(s.Server).TryGetValue(req.mineId, out Holding h) && h.Uid == s.Role.Info.roleKey;
                if (mine)
                {
                    End(s.Server, req.mineId, h, Ended, null);
                    Log(s.Server, 0, new MineLogData { handelName = s.Role.Info.name, eventName = "放弃", mineId = req.mineId });
                }
                s.Send(NetMessageType.GC_Mine_GiveUp, new GC_Mine_GiveUp_Msg { feedback = mine ? 0 : NotYours, mineId = req.mineId });
            });
            server.On(NetMessageType.CG_Mine_Helper_GiveUp, (s, m) =>
            {
                var req = s.Read<CG_Mine_Helper_GiveUp_Msg>(m);
                Holding h = Settled(s.Server).TryGetValue(req.mineId, out Holding held) ? held : null;
                HelperData helper = h?.Helpers.FirstOrDefault(x => x.uid == s.Role.Info.roleKey);
                if (helper != null)
                    Leave(s.Server, req.mineId, h, helper, Output(s.Server, req.mineId, h), new MineLogData { handelUid = helper.uid, handelName = helper.name, type = Helper, status = Ended });
                s.Send(NetMessageType.GC_Mine_Helper_GiveUp, new GC_Mine_Helper_GiveUp_Msg { feedback = helper == null ? NotYours : 0, mineId = req.mineId });
            });
            server.On(NetMessageType.CG_Mine_Loot, (s, m) =>
            {
                var req = s.Read<CG_Mine_Loot_Msg>(m);
                Send(s, Attack(s.Role, req.mineId, Settled(s.Server).TryGetValue(req.mineId, out Holding h) ? h.Uid : 0, LootWon));
            });
            server.On(NetMessageType.CG_Mine_BeatBack, (s, m) =>
            {
                var req = s.Read<CG_Mine_BeatBack_Msg>(m);
                Send(s, Attack(s.Role, req.mineId, req.uid, BeatBackWon));
            });
            server.On(NetMessageType.CG_Mine_LogData, (s, m) =>
            {
                var req = s.Read<CG_Mine_LogData_Msg>(m);
                Settled(s.Server);
                var reply = new GC_Mine_MyLog_Msg { type = req.type };
                reply.logList.AddRange(LogOf(s.Server, req.type == 1 ? s.Role.Info.roleKey : 0));
                s.Send(NetMessageType.GC_Mine_MyLog, reply);
            });
        }

        /// <summary>The role helps on a held mine: the refusal, or 0.</summary>
        public static int Help(Role role, int mineId)
        {
            mineTemplateVO row = role.Server.Tables.Rows<mineTemplateVO>().FirstOrDefault(r => r.ID == mineId);
            if (row == null || !Settled(role.Server).TryGetValue(row.ID, out Holding h) || h.Uid == role.Info.roleKey)
                return NotYours;
            if (h.Helpers.Count >= row.helpnum)
                return HelpersFull;
            if (InArea(role.Server, role, row.areaid))
                return AreaHeld;
            h.Helpers.Add(new HelperData { uid = role.Info.roleKey, name = role.Info.name, vipLvl = role.Info.vipLv });
            Log(role.Server, 0, new MineLogData { handelName = role.Info.name, eventName = "协助", mineId = row.ID });
            return 0;
        }

        private static void Send(Session s, (GC_Grab_Result_Msg result, GC_PVP_Battle_Msg record) fight)
        {
            s.Send(NetMessageType.GC_Grab_Result, fight.result);
            if (fight.record != null)
                s.Send(NetMessageType.GC_PVP_Battle, fight.record);
        }

        /// <summary>A fight of the role against the holder of a mine, who must be uid: a win takes the mine and the robbable share.</summary>
        public static (GC_Grab_Result_Msg result, GC_PVP_Battle_Msg record) Attack(Role role, int mineId, long uid, int won)
        {
            GameServer server = role.Server;
            Dictionary<int, Holding> mines = Settled(server);
            mineTemplateVO row = server.Tables.Rows<mineTemplateVO>().FirstOrDefault(r => r.ID == mineId);
            Holding h = row != null && mines.TryGetValue(row.ID, out Holding held) ? held : null;
            Others other = h == null ? null : Others.Get(server, h.Uid);
            Role holder = h == null ? null : server.RoleByKey(h.Uid);
            List<HeroAttributeBean> lineup = Arena.LineupOf(role);
            int feedback = h == null || h.Uid != uid ? Changed : h.Uid == role.Info.roleKey ? NotYours : InArea(server, role, row.areaid) ? AreaHeld
                : lineup.Count == 0 ? NoLineup : !Items.Take(role, row.costtype, row.costId, row.costnum) ? TooLittle : 0;
            if (feedback != 0)
                return (new GC_Grab_Result_Msg { feedback = feedback }, null);
            PvpSide defender = other != null ? Arena.SideOf(Others.Facing(role, other)) : Arena.SideOf(holder, Arena.LineupOf(holder));
            GC_PVP_Battle_Msg record = PvpBattle.Fight(server, Arena.SideOf(role, lineup), defender);
            long video = PvpBattle.Store(role, record);
            long theirVideo = holder == null ? 0 : PvpBattle.Store(holder, record);
            var result = new GC_Grab_Result_Msg { status = record.iswin == 1 ? won : won + 1 };
            if (record.iswin == 1)
            {
                int rob = Yield(server, row, h).rob;
                produceTemplateVO unit = Unit(server);
                Pay(server, role.Info.roleKey, rob);
                result.rewardsList.Add(new RewardsList { rewardDataList = { new RewardData { rewardKind = unit.produceunittimetype, rewardId = unit.produceunittimeid, rewardCount = rob } } });
                End(server, row.ID, h, Robbed, new MineLogData { videoId = theirVideo, handelUid = role.Info.roleKey, handelName = role.Info.name, result = 1, loot = rob });
                mines[row.ID] = HoldingOf(role);
                Log(server, role.Info.roleKey, new MineLogData { videoId = video, eventName = h.Name, type = Owner, status = Seized, result = 1, mineId = row.ID, income = rob });
                Log(server, 0, new MineLogData { handelName = role.Info.name, eventName = "夺取", mineId = row.ID });
            }
            else
                Log(server, h.Uid, new MineLogData { videoId = theirVideo, handelUid = role.Info.roleKey, handelName = role.Info.name, type = Owner, status = Robbed, result = 0, mineId = row.ID });
            return (result, record);
        }

        /// <summary>The held mines, after paying out and freeing those whose hours are up.</summary>
        public static Dictionary<int, Holding> Settled(GameServer server)
        {
            Dictionary<int, Holding> mines = Of(server);
            foreach (var mine in mines.Where(p => (server.Now - p.Value.Since).TotalSeconds >= Hours(p.Value) * 3600).ToList())
                End(server, mine.Key, mine.Value, Ended, null);
            OthersMove(server, mines);
            return mines;
        }

        /// <summary>When the other roles help on and loot a player's mine: minutes after it was taken.</summary>
        public const int OthersHelpAfter = 10, OthersLootAfter = 60;

        /// <summary>
        /// The other roles' moves on the players' mines, up to the server's time: on a mine held ten
        /// minutes the strongest other role free in the area helps (while the row has room); on a mine
        /// held an hour one of middle strength still free loots, in a fight of its lineup (met at the
        /// holder's power) against the holder's arena lineup, written into the holder's log with the
        /// record to strike back from; a win takes the mine and the robbable share.
        /// </summary>
        private static void OthersMove(GameServer server, Dictionary<int, Holding> mines)
        {
            foreach (var mine in mines.ToList())
            {
                Holding h = mine.Value;
                Role holder = server.RoleByKey(h.Uid);
                mineTemplateVO row = server.Tables.Rows<mineTemplateVO>().FirstOrDefault(r => r.ID == mine.Key);
                double minutes = (server.Now - h.Since).TotalMinutes;
                List<Others> free = holder == null || row == null ? new List<Others>() : Others.Of(server).Where(o => !InArea(server, o.Info.roleKey, row.areaid)).ToList();
                if (!h.Helped && minutes >= OthersHelpAfter && free.Count > 0 && h.Helpers.Count < row.helpnum)
                {
                    Others helper = free[0];
                    h.Helped = true;
                    h.Helpers.Add(new HelperData { uid = helper.Info.roleKey, name = helper.Info.name, vipLvl = helper.Info.vipLv });
                    Log(server, 0, new MineLogData { handelName = helper.Info.name, eventName = "协助", mineId = row.ID });
                    free.Remove(helper);
                }
                if (h.Looted || minutes < OthersLootAfter || free.Count == 0)
                    continue;
                h.Looted = true;
                Others rival = Others.Facing(holder, free[free.Count / 2]);
                GC_PVP_Battle_Msg record = PvpBattle.Fight(server, Arena.SideOf(rival), Arena.SideOf(holder, Arena.LineupOf(holder)));
                long video = PvpBattle.Store(holder, record);
                if (record.iswin != 1)
                {
                    Log(server, h.Uid, new MineLogData { videoId = video, handelUid = rival.Info.roleKey, handelName = rival.Info.name, type = Owner, status = Robbed, result = 0, mineId = row.ID });
                    continue;
                }
                int rob = Yield(server, row, h).rob;
                End(server, row.ID, h, Robbed, new MineLogData { videoId = video, handelUid = rival.Info.roleKey, handelName = rival.Info.name, result = 1, loot = rob });
                mines[row.ID] = new Holding { Uid = rival.Info.roleKey, Name = rival.Info.name, Level = rival.Info.lv, Vip = rival.Info.vipLv, Power = rival.Power, Since = server.Now };
                Log(server, 0, new MineLogData { handelName = rival.Info.name, eventName = "夺取", mineId = row.ID });
            }
        }

        private static int Hours(Holding h) => h.SetTime > 0 ? h.SetTime : 24;

        /// <summary>Seconds held (up to the hours set), rate a minute with the helpers' tenth each, yield, and the robbable share.</summary>
        public static (int seconds, int speed, int output, int rob) Yield(GameServer server, mineTemplateVO row, Holding h)
        {
            int seconds = (int)Math.Min((server.Now - h.Since).TotalSeconds, Hours(h) * 3600);
            List<produceTemplateVO> produce = server.Tables.Rows<produceTemplateVO>();
            produceTemplateVO first = Unit(server);
            produceTemplateVO now = produce.FirstOrDefault(p => p.ID == Math.Max(1, (seconds + 3599) / 3600)) ?? produce.Last();
            int speed = first.produceunittimenum * row.ratio / 10000 * (10 + h.Helpers.Count) / 10;
            int output = speed * (seconds / 60);
            return (seconds, speed, output, output * now.rob / 10000);
        }

        /// <summary>A helper's share of the owner's yield, by the constant row.</summary>
        private static int Share(GameServer server, int output) => (int)((long)output * (server.Tables.Rows<constantTemplateVO>().FirstOrDefault()?.helpproduce ?? 0) / 10000);

        /// <summary>Ends a holding: the owner is paid the yield less what was robbed, each helper its share, and each is told in its log.</summary>
        private static void End(GameServer server, int mineId, Holding h, int status, MineLogData robbed)
        {
            int output = Output(server, mineId, h);
            Of(server).Remove(mineId);
            int income = output - (robbed?.loot ?? 0);
            Pay(server, h.Uid, income);
            MineLogData owner = robbed ?? new MineLogData { handelUid = h.Uid, handelName = h.Name };
            owner.type = Owner; owner.status = status; owner.mineId = mineId; owner.income = income;
            Log(server, h.Uid, owner);
            foreach (HelperData helper in h.Helpers.ToList())
                Leave(server, mineId, h, helper, output, new MineLogData { videoId = robbed?.videoId ?? 0, handelUid = robbed?.handelUid ?? h.Uid, handelName = robbed?.handelName ?? h.Name, type = Helper, status = status });
        }

        /// <summary>A held mine's yield so far.</summary>
        private static int Output(GameServer server, int mineId, Holding h) => Yield(server, server.Tables.Rows<mineTemplateVO>().First(r => r.ID == mineId), h).output;

        /// <summary>A helper leaves a mine with its share of the owner's yield so far, told in its log.</summary>
        private static void Leave(GameServer server, int mineId, Holding h, HelperData helper, int output, MineLogData log)
        {
            int share = Share(server, output);
            h.Helpers.Remove(helper);
            Pay(server, helper.uid, share);
            log.mineId = mineId; log.income = share;
            Log(server, helper.uid, log);
        }

        /// <summary>The first produce row: the rate a minute and what a mine yields.</summary>
        private static produceTemplateVO Unit(GameServer server) => server.Tables.Rows<produceTemplateVO>().First(p => p.ID == 1);

        private static void Pay(GameServer server, long roleKey, int amount)
        {
            Role role = server.RoleByKey(roleKey);
            produceTemplateVO unit = Unit(server);
            if (role != null && amount > 0)
                Items.Give(role, unit.produceunittimetype, unit.produceunittimeid, amount);
        }

        private static Holding HoldingOf(Role role) => new Holding { Uid = role.Info.roleKey, Name = role.Info.name, Level = role.Info.lv, Vip = role.Info.vipLv, Power = Heroes.Of(role).List.Sum(x => x.fightPower), Since = role.Server.Now };

        /// <summary>Whether the role holds or helps on a mine in the area.</summary>
        private static bool InArea(GameServer server, Role role, int area) => InArea(server, role.Info.roleKey, area);

        private static bool InArea(GameServer server, long key, int area) => Of(server).Any(p => (p.Value.Uid == key || p.Value.Helpers.Any(x => x.uid == key))
            && server.Tables.Rows<mineTemplateVO>().Any(r => r.ID == p.Key && r.areaid == area));

        /// <summary>A role's log (0: the server's), newest last.</summary>
        public static List<MineLogData> LogOf(GameServer server, long roleKey) => logs.GetValue(server, _ => new Logs()).ByRole.TryGetValue(roleKey, out List<MineLogData> list) ? list : new List<MineLogData>();

        private static void Log(GameServer server, long roleKey, MineLogData entry)
        {
            if (roleKey != 0 && server.RoleByKey(roleKey) == null)
                return;
            Dictionary<long, List<MineLogData>> byRole = logs.GetValue(server, _ => new Logs()).ByRole;
            if (!byRole.TryGetValue(roleKey, out List<MineLogData> list))
                byRole[roleKey] = list = new List<MineLogData>();
            entry.handelName ??= string.Empty;
            entry.eventName ??= string.Empty;
            entry.createTime = (int)new DateTimeOffset(server.Now).ToUnixTimeSeconds();
            list.Add(entry);
        }
    }
}

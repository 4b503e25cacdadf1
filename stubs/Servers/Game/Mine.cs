// Stand-in for the game server's mine war (MineGCHandler group): the mines of the mine rows, held by
// the server's other roles and by the player's role, each holder with the time since it took the
// mine. A page of an area (CG_Tab_Data) lists the held mines of that page and the role's own mines;
// a mine's detail (CG_Mine_Data) its holder and yield: the mine row's rate (the produce row's per
// minute times the row's ratio) over the minutes held, of which the produce row of the hours held
// gives the share that can be robbed. A role occupies an empty mine (CG_Mine_Occupy), one an area,
// paying the row's cost.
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

        public class Holding
        {
            public long Uid;
            public string Name;
            public int Level, Vip;
            public long Power;
            public DateTime Since;
        }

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
                Dictionary<int, Holding> mines = Of(s.Server);
                var reply = new GC_Tab_Data_Msg { tab = req.tab, areaId = req.areaId };
                foreach (mineTemplateVO row in s.Server.Tables.Rows<mineTemplateVO>().Where(r => r.tab == req.tab && r.areaid == req.areaId))
                    if (mines.TryGetValue(row.ID, out Holding h))
                        reply.mineList.Add(new MineData { uid = h.Uid, name = h.Name, level = h.Level, viplvl = h.Vip, fightPower = h.Power, mineId = row.ID, time = (int)(s.Server.Now - h.Since).TotalSeconds });
                foreach (var mine in mines.Where(p => p.Value.Uid == s.Role.Info.roleKey))
                    reply.infoList.Add(new MyMineInfo { mineId = mine.Key, status = Owner });
                s.Send(NetMessageType.GC_Tab_Data, reply);
            });
            server.On(NetMessageType.CG_Mine_Data, (s, m) =>
            {
                var req = s.Read<CG_Mine_Data_Msg>(m);
                var reply = new GC_Mine_Data_Msg { mineId = req.mineId, name = string.Empty };
                mineTemplateVO row = s.Server.Tables.Rows<mineTemplateVO>().FirstOrDefault(r => r.ID == req.mineId);
                if (row != null && Of(s.Server).TryGetValue(row.ID, out Holding h))
                {
                    int seconds = (int)(s.Server.Now - h.Since).TotalSeconds;
                    List<produceTemplateVO> produce = s.Server.Tables.Rows<produceTemplateVO>();
                    produceTemplateVO first = produce.First(p => p.ID == 1);
                    produceTemplateVO now = produce.FirstOrDefault(p => p.ID == Math.Max(1, (seconds + 3599) / 3600)) ?? produce.Last();
                    reply.uid = h.Uid; reply.name = h.Name; reply.level = h.Level; reply.viplvl = h.Vip; reply.fightPower = h.Power; reply.time = seconds;
                    reply.speed = first.produceunittimenum * row.ratio / 10000;
                    reply.outPut = reply.speed * (seconds / 60);
                    reply.caRob = reply.outPut * now.rob / 10000;
                }
                s.Send(NetMessageType.GC_Mine_Data, reply);
            });
            server.On(NetMessageType.CG_Mine_Occupy, (s, m) =>
            {
                var req = s.Read<CG_Mine_Occupy_Msg>(m);
                Dictionary<int, Holding> mines = Of(s.Server);
                List<mineTemplateVO> rows = s.Server.Tables.Rows<mineTemplateVO>();
                mineTemplateVO row = rows.FirstOrDefault(r => r.ID == req.mineId);
                var reply = new GC_Mine_Occupy_Msg { mineId = req.mineId };
                if (row == null || mines.ContainsKey(row.ID))
                    reply.feedback = MineHeld;
                else if (mines.Any(p => p.Value.Uid == s.Role.Info.roleKey && rows.Any(r => r.ID == p.Key && r.areaid == row.areaid)))
                    reply.feedback = AreaHeld;
                else if (!Items.Take(s.Role, row.costtype, row.costId, row.costnum))
                    reply.feedback = TooLittle;
                else
                    mines[row.ID] = new Holding { Uid = s.Role.Info.roleKey, Name = s.Role.Info.name, Level = s.Role.Info.lv, Vip = s.Role.Info.vipLv, Power = Heroes.Of(s.Role).List.Sum(x => x.fightPower), Since = s.Server.Now };
                s.Send(NetMessageType.GC_Mine_Occupy, reply);
            });
        }
    }
}

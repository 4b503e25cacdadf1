// Stand-in for the game server's mine war (MineGCHandler group): the mines of the mine rows, held by
// the server's other roles and by the player's role, each holder with the time since it took the
// mine. A page of an area (CG_Tab_Data) lists the held mines of that page and the role's own mines.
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
        }
    }
}

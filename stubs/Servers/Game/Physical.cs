// Stand-in for the game server's stamina requests (the client's PhysicalGCHandler group): the role's
// stamina and energy (Role.Physical, which the city shows at login) on request, and the free stamina
// of the strengthResume rows' hours, once per row a day, on the server's clock. Below the level's
// PlayerExp cap each comes back a point every constant row's physicalRecoverTime / energyRecoverTime
// minutes on the server's clock, and the client is told in how many milliseconds the next point comes.
using System;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Physical : Group
    {
        /// <summary>Refusals, ErrorTemplate codes the client shows.</summary>
        public const int NotInHours = -1805, AlreadyClaimed = -1806;

        /// <summary>The strengthResume row claimed last, and on which day.</summary>
        public class State
        {
            public int ClaimedId;
            public DateTime ClaimedDay;
            /// <summary>When the stamina's and the energy's running point began (at the cap: when last seen there).</summary>
            public DateTime PhysicalSince, EnergySince;
        }

        /// <summary>
        /// The role's stamina and energy as of the server's now (the points come since), with the free
        /// claim's status of the server's today. Called before a change too, so that a point counts
        /// from when the value fell below the cap.
        /// </summary>
        public static PhysicalInfo Of(Role role)
        {
            State state = role.State<State>();
            PhysicalInfo info = role.Physical;
            PlayerExpTemplateVO cap = role.Server.Tables.Rows<PlayerExpTemplateVO>().FirstOrDefault(r => r.lv == role.Info.lv);
            constantTemplateVO c = role.Server.Tables.Rows<constantTemplateVO>().FirstOrDefault();
            info.physicalChangeTime = Recover(role.Server.Now, ref info.physical, ref state.PhysicalSince, cap?.physical ?? 0, c?.physicalRecoverTime ?? 0);
            info.energyChangeTime = Recover(role.Server.Now, ref info.energy, ref state.EnergySince, cap?.energy ?? 0, c?.energyRecoverTime ?? 0);
            info.freeAddPhysicalStatus = state.ClaimedDay == role.Server.Today ? state.ClaimedId : 0;
            return info;
        }

        /// <summary>Adds a point for each whole interval since the running one began, up to the cap; the milliseconds to the next point (0: none runs).</summary>
        private static long Recover(DateTime now, ref int value, ref DateTime since, int cap, int minutes)
        {
            if (value >= cap || minutes <= 0 || since > now)
                since = now;
            if (value >= cap || minutes <= 0)
                return 0;
            TimeSpan interval = TimeSpan.FromMinutes(minutes);
            int points = (int)Math.Min(cap - value, (now - since).Ticks / interval.Ticks);
            value += points;
            since += interval * points;
            return value >= cap ? 0 : (long)Math.Ceiling((since + interval - now).TotalMilliseconds);
        }

        /// <summary>
        /// At the client's time check: the stamina and energy when points came since they were last
        /// counted (the server's clock moved on), as the client asks again only when its next point is due.
        /// </summary>
        public static void AtTimeCheck(Session s)
        {
            int was = s.Role.Physical.physical + s.Role.Physical.energy;
            PhysicalInfo info = Of(s.Role);
            if (info.physical + info.energy != was)
                s.Send(NetMessageType.GC_Update_Physical, new GC_Update_Physical_Msg { physicalInfo = info });
        }

        /// <summary>Adds stamina and energy, pushed.</summary>
        public static void Add(Role role, int physical, int energy)
        {
            PhysicalInfo info = Of(role);
            info.physical += physical;
            info.energy += energy;
            role.Push(NetMessageType.GC_Update_Physical, new GC_Update_Physical_Msg { physicalInfo = Of(role) });
        }

        public override void Register(GameServer server)
        {
            // The day's free stamina claimable again, where the client asks only when a point is due (never at the cap).
            server.AtDayChange(s => s.Send(NetMessageType.GC_Update_Physical, new GC_Update_Physical_Msg { physicalInfo = Of(s.Role) }));
            server.On(NetMessageType.CG_Show_Physical, (s, m) =>
            {
                s.Read<CG_Show_Physical_Msg>(m);
                s.Send(NetMessageType.GC_Show_Physical, new GC_Show_Physical_Msg { physicalInfo = Of(s.Role) });
            });
            server.On(NetMessageType.CG_Free_Add_Physical, (s, m) =>
            {
                s.Read<CG_Free_Add_Physical_Msg>(m);
                DateTime now = s.Server.Now;
                long time = (long)now.TimeOfDay.TotalMilliseconds;
                strengthResumeTemplateVO row = s.Server.Tables.Rows<strengthResumeTemplateVO>().FirstOrDefault(r => r.resumeStartTime <= time && r.resumeEndTime >= time);
                if (row == null || row.ID <= Of(s.Role).freeAddPhysicalStatus)
                {
                    s.Send(NetMessageType.GC_Free_Add_Physical, new GC_Free_Add_Physical_Msg { feedback = row == null ? NotInHours : AlreadyClaimed });
                    return;
                }
                State state = s.Role.State<State>();
                state.ClaimedId = row.ID;
                state.ClaimedDay = s.Server.Today;
                Add(s.Role, row.resumeNum, 0);
                s.Send(NetMessageType.GC_Free_Add_Physical, new GC_Free_Add_Physical_Msg());
            });
        }
    }
}

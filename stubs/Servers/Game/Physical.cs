// Stand-in for the game server's stamina requests (the client's PhysicalGCHandler group): the role's
// stamina and energy (Role.Physical, which the city shows at login) on request, and the free stamina
// of the strengthResume rows' hours, once per row a day, on the server's clock.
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
        }

        /// <summary>The role's stamina and energy, with the free claim's status of the server's today.</summary>
        public static PhysicalInfo Of(Role role)
        {
            State state = role.State<State>();
            role.Physical.freeAddPhysicalStatus = state.ClaimedDay == role.Server.Today ? state.ClaimedId : 0;
            return role.Physical;
        }

        /// <summary>Adds stamina and energy, pushed.</summary>
        public static void Add(Role role, int physical, int energy)
        {
            PhysicalInfo info = Of(role);
            info.physical += physical;
            info.energy += energy;
            role.Push(NetMessageType.GC_Update_Physical, new GC_Update_Physical_Msg { physicalInfo = info });
        }

        public override void Register(GameServer server)
        {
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

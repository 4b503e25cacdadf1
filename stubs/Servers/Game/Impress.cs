// Stand-in for the game server's tribute (the client's ImpressGCHandler group, its worship half):
// a role pays tribute to the top player as many times a day as its VIP row's impress allows
// (renewed at 05:00), for the Impress row's diamonds; it gets the row's gold (times the role
// level's impressPlayerLv and the row's frequency correction) and a ballot draw.
using System;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Impress : Group
    {
        /// <summary>Refusals: no tribute left today, too few diamonds (ErrorTemplate rows).</summary>
        public const int NoneLeft = -11402, TooFewDiamonds = -11403;

        public class State
        {
            public DateTime Day;
            public int Used, CanBallot;
        }

        /// <summary>The role's tribute state, renewed at 05:00.</summary>
        public static State Of(Role role)
        {
            State state = role.State<State>();
            DateTime day = DateTime.Now.AddHours(-5).Date;
            if (state.Day != day)
            {
                state.Day = day;
                state.Used = 0;
            }
            return state;
        }

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Show_Worship, (s, m) =>
            {
                s.Read<CG_Show_Worship_Msg>(m);
                State state = Of(s.Role);
                s.Send(NetMessageType.GC_Show_Worship, new GC_Show_Worship_Msg { useWorship = state.Used, canBallot = state.CanBallot });
            });
            server.On(NetMessageType.CG_Worship, (s, m) =>
            {
                s.Read<CG_Worship_Msg>(m);
                Role role = s.Role;
                State state = Of(role);
                VipPrivilegeTemplateVO vip = s.Server.Tables.Rows<VipPrivilegeTemplateVO>().FirstOrDefault(r => r.vipLv == role.Info.vipLv);
                ImpressTemplateVO row = s.Server.Tables.Rows<ImpressTemplateVO>().FirstOrDefault(r => r.impress == state.Used + 1);
                GC_Worship_Msg reply = new GC_Worship_Msg();
                if (vip == null || row == null || state.Used >= vip.impress)
                    reply.feedback = NoneLeft;
                else if (!role.PayDiamond(row.gold))
                    reply.feedback = TooFewDiamonds;
                else
                {
                    PlayerExpTemplateVO level = s.Server.Tables.Rows<PlayerExpTemplateVO>().First(r => r.lv == role.Info.lv);
                    reply.goldCount = (int)(row.silver * (level.impressPlayerLv / 10000f) * (1f + state.Used * row.frequencyCorrection / 10000f));
                    state.Used++;
                    state.CanBallot++;
                    Items.Give(role, (int)EItemType.Gold, 1, reply.goldCount);
                }
                reply.useWorship = state.Used;
                reply.canBallot = state.CanBallot;
                s.Send(NetMessageType.GC_Worship, reply);
            });
        }
    }
}

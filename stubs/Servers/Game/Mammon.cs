// Stand-in for the game server's god-of-wealth betting (the client's MammonGCHandler group): while
// its event runs, each stake n costs the n-th mammon row's diamonds and pays a draw of that row's
// brackets by their weights, as many stakes as the role's VIP privilege row allows; the winners'
// broadcast. The client counts the stake and the win into its own diamonds, so they go unpushed.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Mammon : Group
    {
        public const int NoStakesLeft = -2331, TooFewDiamonds = -2332;
        private static readonly Random Draw = new Random();

        public class State
        {
            public int Played, Won;
        }

        /// <summary>The stakes the server's roles made, the last one last.</summary>
        private readonly List<Rolemammon> broadcast = new List<Rolemammon>();

        public override void Register(GameServer server)
        {
            server.AtLogin(s => s.Send(NetMessageType.GC_Get_MammonInfo, Info(s.Role)));
            server.On(NetMessageType.CG_Mammon_Broad, (s, m) =>
            {
                s.Read<CG_Mammon_Broad_Msg>(m);
                s.Send(NetMessageType.GC_Mammon_Broad, new GC_Mammon_Broad_Msg { mammonList = broadcast.ToList() });
            });
            server.On(NetMessageType.CG_Mammon_Betting, (s, m) =>
            {
                s.Read<CG_Mammon_Betting_Msg>(m);
                State st = s.Role.State<State>();
                GC_Get_MammonInfo_Msg info = Info(s.Role);
                mammonTemplateVO row = s.Server.Tables.Rows<mammonTemplateVO>().FirstOrDefault(r => r.ID == st.Played + 1);
                GC_Mammon_Betting_Msg reply = new GC_Mammon_Betting_Msg();
                if (info.surplustime <= 0 || info.surpluscount <= 0 || row == null)
                    reply.feedback = NoStakesLeft;
                else if (!s.Role.PayDiamond(row.useUp))
                    reply.feedback = TooFewDiamonds;
                else
                {
                    int[][] brackets = { new[] { row.lowerLimit1, row.upperLimit1, row.weight1 }, new[] { row.lowerLimit2, row.upperLimit2, row.weight2 },
                        new[] { row.lowerLimit3, row.upperLimit3, row.weight3 }, new[] { row.lowerLimit4, row.upperLimit4, row.weight4 }, new[] { row.lowerLimit5, row.upperLimit5, row.weight5 } };
                    int pick = Draw.Next(brackets.Sum(b => b[2]));
                    int[] bracket = brackets.First(b => (pick -= b[2]) < 0);
                    reply.diamond = Draw.Next(bracket[0], bracket[1] + 1);
                    s.Role.Res.diamond += reply.diamond;
                    st.Played++;
                    st.Won += reply.diamond;
                    broadcast.Add(new Rolemammon { name = s.Role.Info.name, diamond = reply.diamond, time = s.Server.NowMs });
                    TaskDaily.Done(s.Role, FunctionId);
                    s.Role.Push(NetMessageType.GC_Get_MammonInfo, Info(s.Role));
                }
                s.Send(NetMessageType.GC_Mammon_Betting, reply);
            });
        }

        /// <summary>The betting's function (its NewFunction row, the daily chore that counts it).</summary>
        public const int FunctionId = 24;

        /// <summary>The event's time left (ms), the stakes left of those the role's VIP row allows, the diamonds won.</summary>
        public static GC_Get_MammonInfo_Msg Info(Role role)
        {
            State st = role.State<State>();
            VipPrivilegeTemplateVO vip = role.Server.Tables.Rows<VipPrivilegeTemplateVO>().FirstOrDefault(r => r.ID == role.Info.vipLv + 1);
            int allowed = Math.Min(vip?.mammon ?? 0, role.Server.Tables.Rows<mammonTemplateVO>().Count);
            return new GC_Get_MammonInfo_Msg
            {
                status = 1,
                surplustime = Math.Max(0, Activity.EndTime(role.Server) - role.Server.NowMs),
                surpluscount = Math.Max(0, allowed - st.Played),
                totaldiamond = st.Won,
            };
        }
    }
}

// Stand-in for the game server's tribute and ballot (the client's ImpressGCHandler group): a role
// pays tribute to the top player as many times a day as its VIP row's impress allows (renewed at
// 05:00), for the Impress row's diamonds; it gets the row's gold (times the role level's
// impressPlayerLv and the row's frequency correction) and a ballot draw. A draw gives a code from
// 1000 to 9999; today's best codes (the roles' and the other roles') rank by the LuckDraw rows.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Impress : Group
    {
        /// <summary>Refusals: no tribute left today, too few diamonds (ErrorTemplate rows).</summary>
        public const int NoneLeft = -11402, TooFewDiamonds = -11403, NoDraw = -11406;

        public class State
        {
            public DateTime Day;
            public int Used, CanBallot;
            public List<BallotBean> Ballots = new List<BallotBean>();
        }

        /// <summary>The role's tribute state, renewed at 05:00.</summary>
        public static State Of(Role role)
        {
            State state = role.State<State>();
            DateTime day = role.Server.Today;
            if (state.Day != day)
            {
                state.Day = day;
                state.Used = 0;
                state.Ballots.Clear();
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
            server.On(NetMessageType.CG_Show_Ballot, (s, m) =>
            {
                s.Read<CG_Show_Ballot_Msg>(m);
                State state = Of(s.Role);
                Rank(s.Server);
                s.Send(NetMessageType.GC_Show_Ballot, new GC_Show_Ballot_Msg { canBallot = state.CanBallot, isBest = 1, BallotsList = state.Ballots.ToList() });
            });
            server.On(NetMessageType.CG_Ballot, (s, m) =>
            {
                int times = s.Read<CG_Ballot_Msg>(m).times;
                State state = Of(s.Role);
                if (times <= 0 || times > state.CanBallot)
                {
                    s.Send(NetMessageType.GC_Ballot, new GC_Ballot_Msg { feedback = NoDraw, canBallot = state.CanBallot, BallotsList = new List<BallotBean>() });
                    return;
                }
                Random draw = new Random((int)(s.Role.Info.roleKey * 31 + state.Ballots.Count + s.Server.Today.DayOfYear));
                long now = s.Server.NowMs;
                for (int i = 0; i < times; i++)
                    state.Ballots.Add(new BallotBean { BallotCode = draw.Next(1000, 10000), time = now + i });
                state.CanBallot -= times;
                Rank(s.Server);
                s.Send(NetMessageType.GC_Ballot, new GC_Ballot_Msg { canBallot = state.CanBallot, isBest = 1, curTimes = times, BallotsList = state.Ballots.ToList() });
            });
            server.On(NetMessageType.CG_Show_Ranks, (s, m) =>
            {
                s.Read<CG_Show_Ranks_Msg>(m);
                s.Send(NetMessageType.GC_Show_Ranks, new GC_Show_Ranks_Msg { isBest = 1, BallotsList = Rank(s.Server) });
            });
        }
    

        /// <summary>
        /// Today's ranks: every draw of the roles and the other roles' one draw each, best code first,
        /// as many places as the LuckDraw rows give; the roles' draws get their place (0: none).
        /// </summary>
        public static List<BallotRankBean> Rank(GameServer server)
        {
            int day = server.Today.DayOfYear;
            var draws = server.Roles.Values.SelectMany(r => Of(r).Ballots.Select(b => (r.Info.name, b)))
                .Concat(Others.Of(server).Select(o => (o.Info.name, new BallotBean { BallotCode = new Random((int)o.Info.roleKey + day).Next(1000, 10000) })))
                .OrderByDescending(d => d.Item2.BallotCode).ToList();
            int places = server.Tables.Rows<LuckDrawTemplateVO>().Count;
            List<BallotRankBean> ranks = new List<BallotRankBean>();
            for (int i = 0; i < draws.Count; i++)
            {
                draws[i].Item2.rank = i < places ? i + 1 : 0;
                if (i < places)
                    ranks.Add(new BallotRankBean { name = draws[i].Item1, BallotCode = draws[i].Item2.BallotCode, rank = i + 1 });
            }
            return ranks;
        }
    }
}

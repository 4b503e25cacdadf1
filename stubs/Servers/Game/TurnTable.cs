// Stand-in for the game server's roulette (the client's TurntableGCHandler group): while its event
// runs, a spin (one a day free, else the one or ten spins' diamonds) draws the wheel's prizes by
// their weights; each spin feeds the diamond pool, whose prizes are shares of it, and gives
// roulette points; the role's and the server's spin logs.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class TurnTable : Group
    {
        public const int TooFewDiamonds = -2351;
        public const int FunctionId = 95;
        public const int OneCost = 50, TenCost = 450, OneScore = 10, OneGivePool = 10;
        private static readonly Random Draw = new Random();

        /// <summary>The wheel's ten prizes (a diamond prize's count is its share of the pool in 1/10000) and their weights.</summary>
        public static readonly (RewardItemData Prize, int Weight)[] Wheel =
        {
            (Prize(1, 10000), 25), (Prize(2, 100, 1), 5), (Prize(4, 500), 15), (Prize(1, 20000), 15), (Prize(2, 300, 1), 2),
            (Prize(1, 5000), 30), (Prize(4, 1000), 10), (Prize(1, 50000), 5), (Prize(2, 1000, 1), 1), (Prize(4, 2000), 5),
        };

        private static RewardItemData Prize(int kind, int count, int flicker = 0) => new RewardItemData { rewardKind = kind, rewardId = kind, rewardCount = count, flicker = flicker };

        public class State
        {
            public DateTime NextFree = DateTime.MinValue, LastSpin;
            public List<TurnTableRewardData> Log = new List<TurnTableRewardData>();
        }

        private int pool = 10000;
        private readonly List<TurnTableRewardData> serverLog = new List<TurnTableRewardData>();

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Show_TurnTable, (s, m) =>
            {
                s.Read<CG_Show_TurnTable_Msg>(m);
                State st = s.Role.State<State>();
                s.Send(NetMessageType.GC_Show_TurnTable, new GC_Show_TurnTable_Msg
                {
                    trurnTableScore = s.Role.Res.turntableessence, freeTime = TimeLeft(s.Server), poolDiamond = pool, remainFreeTime = FreeIn(s.Server, st),
                    oneTurnCost = OneCost, tenTurnCost = TenCost, oneTurnScore = OneScore, oneTurnGivePool = OneGivePool,
                    personRecordList = st.Log.ToList(), serverRecordList = serverLog.ToList(), rewardItemDataList = Wheel.Select(w => w.Prize).ToList(),
                });
            });
            server.On(NetMessageType.CG_Play_TurnTable, (s, m) =>
            {
                int count = s.Read<CG_Play_TurnTable_Msg>(m).playCount == 10 ? 10 : 1;
                State st = s.Role.State<State>();
                GC_Play_TurnTable_Msg reply = new GC_Play_TurnTable_Msg();
                bool free = count == 1 && FreeIn(s.Server, st) == 0;
                if (!free && !s.Role.PayDiamond(count == 1 ? OneCost : TenCost))
                    reply.feedback = TooFewDiamonds;
                else
                {
                    if (free)
                        st.NextFree = s.Server.Now.AddDays(1);
                    st.LastSpin = s.Server.Today;
                    for (int i = 0; i < count; i++)
                    {
                        pool += OneGivePool;
                        int pick = Draw.Next(Wheel.Sum(w => w.Weight));
                        RewardItemData prize = Wheel.First(w => (pick -= w.Weight) < 0).Prize;
                        // A share of the pool that is left after it, as the client finds the prize again.
                        int won = prize.rewardKind == (int)EItemType.Diamond ? (int)((long)pool * prize.rewardCount / (10000 + prize.rewardCount)) : prize.rewardCount;
                        if (prize.rewardKind == (int)EItemType.Diamond)
                            pool -= won;
                        reply.rewardItemDataList.Add(new RewardItemData { rewardKind = prize.rewardKind, rewardId = prize.rewardId, rewardCount = won });
                        Items.Give(s.Role, prize.rewardKind, prize.rewardId, won);
                        TurnTableRewardData record = new TurnTableRewardData { humanName = s.Role.Info.name, rewardKind = prize.rewardKind, rewardId = prize.rewardId, rewardCount = won };
                        st.Log.Add(record);
                        serverLog.Add(record);
                    }
                    Items.Give(s.Role, (int)EItemType.RouletteScore, 0, OneScore * count);
                    TaskDaily.Done(s.Role, FunctionId);
                }
                reply.trurnTableScore = s.Role.Res.turntableessence;
                reply.freeTime = TimeLeft(s.Server);
                reply.poolDiamond = pool;
                reply.remainFreeTime = FreeIn(s.Server, st);
                reply.personRecordList = st.Log.ToList();
                reply.serverRecordList = serverLog.ToList();
                s.Send(NetMessageType.GC_Play_TurnTable, reply);
            });
        }

        /// <summary>The roulette event's time left (ms).</summary>
        private static long TimeLeft(GameServer server) => Math.Max(0, Activity.EndTime(server) - server.NowMs);

        /// <summary>The time (ms) until the role's next free spin, 0 when it has one.</summary>
        private static int FreeIn(GameServer server, State st) => (int)Math.Max(0, (st.NextFree - server.Now).TotalMilliseconds);
    }
}

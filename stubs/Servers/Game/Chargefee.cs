// Stand-in for the game server's world red packets (the client's ChargefeeGCHandler group): packets
// of gold that a role posts in the world channel, each split in a number of shares; a role grabs a
// share of what is left once, sees who got what, and may thank the best grab. The next packet's time
// goes out at login (GC_ChargeFee_Time).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using com.game.module.net;

namespace Servers.Game
{
    public class Chargefee : Group
    {
        public const int Grab = 1, View = 2;
        /// <summary>Refusals: no such packet, already grabbed, all gone (ErrorTemplate rows).</summary>
        public const int NoSuchPacket = -15100, Grabbed = -15102, AllGone = -15103;

        public class Packet
        {
            public long Key;
            public RoleInfoBean Sender;
            public int Gold, Shares;
            public long Posted;
            public List<ChargeFeeRewardBean> Grabs = new List<ChargeFeeRewardBean>();
            public int Left => Gold - Grabs.Sum(g => g.itemNum);
        }

        private static readonly ConditionalWeakTable<GameServer, List<Packet>> packets = new ConditionalWeakTable<GameServer, List<Packet>>();

        /// <summary>The server's red packets; the first is another role's, two of its five shares grabbed.</summary>
        public static List<Packet> Of(GameServer server) => packets.GetValue(server, s =>
        {
            List<Others> others = Others.Of(s);
            Packet first = new Packet { Key = 1, Sender = others[0].Info, Gold = 50000, Shares = 5, Posted = s.NowMs - 60000 };
            Take(first, others[1].Info, first.Posted + 5000);
            Take(first, others[2].Info, first.Posted + 9000);
            return new List<Packet> { first };
        });

        /// <summary>A grab: the last share takes what is left, any other twice the even part of it.</summary>
        private static ChargeFeeRewardBean Take(Packet p, RoleInfoBean who, long time)
        {
            int sharesLeft = p.Shares - p.Grabs.Count;
            int gold = sharesLeft == 1 ? p.Left : p.Left * 2 / (sharesLeft + 1);
            ChargeFeeRewardBean grab = new ChargeFeeRewardBean { uid = who.roleKey, headIcon = who.image, lv = who.lv, vipLv = who.vipLv, roleName = who.name, robTime = time, itemType = (int)EItemType.Gold, itemId = 1, itemNum = gold };
            p.Grabs.Add(grab);
            return grab;
        }

        private static GC_Rob_ChargeFee_Msg Result(Packet p)
        {
            bool gone = p.Grabs.Count == p.Shares;
            int best = gone ? p.Grabs.Max(g => g.itemNum) : -1;
            foreach (ChargeFeeRewardBean g in p.Grabs)
                g.robBest = g.itemNum == best ? 1 : 0;
            return new GC_Rob_ChargeFee_Msg { chargeFeeCount = p.Shares, robCount = p.Grabs.Count, robCostTime = gone ? (int)(p.Grabs.Max(g => g.robTime) - p.Posted) : 0, chargeFeeRewardList = p.Grabs.ToList() };
        }

        public override void Register(GameServer server)
        {
            server.AtLogin(s => s.Send(NetMessageType.GC_ChargeFee_Time, new GC_ChargeFee_Time_Msg { chargeFeeTime = s.Server.NowMs + 10 * 60 * 1000 }));
            server.On(NetMessageType.CG_Show_ChargeFee, (s, m) =>
            {
                long key = s.Read<CG_Show_ChargeFee_Msg>(m).giftKey;
                Packet p = Of(s.Server).FirstOrDefault(x => x.Key == key);
                bool canGrab = p != null && p.Grabs.Count < p.Shares && p.Grabs.All(g => g.uid != s.Role.Info.roleKey);
                s.Send(NetMessageType.GC_Show_ChargeFee, new GC_Show_ChargeFee_Msg { feedback = p == null ? NoSuchPacket : 0, chargeFeeRobState = canGrab ? 1 : 0 });
            });
            server.On(NetMessageType.CG_Rob_ChargeFee, (s, m) =>
            {
                CG_Rob_ChargeFee_Msg req = s.Read<CG_Rob_ChargeFee_Msg>(m);
                Packet p = Of(s.Server).FirstOrDefault(x => x.Key == req.giftKey);
                int refusal = p == null ? NoSuchPacket : 0;
                if (p != null && req.chargeFeeOper == Grab)
                {
                    if (p.Grabs.Any(g => g.uid == s.Role.Info.roleKey))
                        refusal = Grabbed;
                    else if (p.Grabs.Count == p.Shares)
                        refusal = AllGone;
                    else
                    {
                        ChargeFeeRewardBean grab = Take(p, s.Role.Info, s.Server.NowMs);
                        Items.Give(s.Role, grab.itemType, grab.itemId, grab.itemNum);
                    }
                }
                GC_Rob_ChargeFee_Msg reply = refusal == 0 ? Result(p) : new GC_Rob_ChargeFee_Msg();
                reply.feedback = refusal;
                s.Send(NetMessageType.GC_Rob_ChargeFee, reply);
            });
            // Thanks for the best grab: marked on the role's grab, and said in the world channel.
            server.On(NetMessageType.CG_Click_Best_ChargeFee, (s, m) =>
            {
                CG_Click_Best_ChargeFee_Msg req = s.Read<CG_Click_Best_ChargeFee_Msg>(m);
                ChargeFeeRewardBean grab = Of(s.Server).FirstOrDefault(x => x.Key == req.giftKey)?.Grabs.FirstOrDefault(g => g.uid == s.Role.Info.roleKey);
                if (grab == null)
                {
                    s.Send(NetMessageType.GC_Click_Best_ChargeFee, new GC_Click_Best_ChargeFee_Msg { feedback = NoSuchPacket });
                    return;
                }
                grab.clickBest = 1;
                s.Send(NetMessageType.GC_Click_Best_ChargeFee, new GC_Click_Best_ChargeFee_Msg());
                Broadcast.Say(s.Server, Broadcast.Out(s.Role.Info, Broadcast.World, req.bestContext), 0);
            });
        }
    }
}

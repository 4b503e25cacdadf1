// Stand-in for the game server's club red packets (the client's ClubGiftGCHandler group). A club has
// the day's club packets, one per ClubFee type (its first row), and the packets its members send
// (CG_SendClubGift: the row's costNum diamonds paid by the role, its rewards to the sender and its
// clubexp to the club). A packet holds the row's feeRewardNum of its feeRewardType in feeNum shares:
// each grab (CG_GetClubGift, once per role and packet) takes the rest over the shares left times a
// ratio drawn between the row's minRatio and maxRatio per cent, the last grab the rest. Sends and
// grabs a day are the ClubConstant row's sendFeeLimit and getFeeLimit. The lists go out at
// CG_Enter_Club (Load) and at the server's day change, the changes as the ClubGift updates to the
// server's roles in the club.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using com.game.module.net;

namespace Servers.Game
{
    public class ClubGift : Group
    {
        /// <summary>Refusals (ErrorTemplate rows).</summary>
        public const int Grabbed = -5501, Empty = -5502, NoGrabs = -5503, NoSends = -5504, TooFewDiamonds = -5505, NotReached = -5506;

        public class Packet
        {
            public long Key;
            public ClubFeeTemplateVO Row;
            public string Sender;
            public long SenderUid;
            public bool OfClub;
            public long Left;
            /// <summary>The grabbers and what each took, in order.</summary>
            public List<(Club.Member who, long count)> Grabs = new List<(Club.Member, long)>();
        }

        /// <summary>A club's packets and its members' counts: sent and diamonds paid, grabbed and diamonds grabbed.</summary>
        public class Gifts
        {
            public DateTime Day;
            public long NextKey = 1;
            public List<Packet> Packets = new List<Packet>();
            public Dictionary<long, int> Sent = new Dictionary<long, int>(), Paid = new Dictionary<long, int>(), Got = new Dictionary<long, int>(), GotDiamonds = new Dictionary<long, int>();
        }

        /// <summary>The role's sends and grabs that day and what it grabbed.</summary>
        public class State
        {
            public DateTime Day;
            public int Sends, Grabs;
            public List<MyGiftInfoBean> Log = new List<MyGiftInfoBean>();
        }

        private static readonly ConditionalWeakTable<Club.Data, Gifts> gifts = new ConditionalWeakTable<Club.Data, Gifts>();
        private static readonly Random random = new Random();

        /// <summary>The club's packets; a new day brings new club packets.</summary>
        public static Gifts Of(GameServer server, Club.Data club)
        {
            Gifts g = gifts.GetValue(club, c => new Gifts());
            if (g.Day != server.Today)
            {
                g.Day = server.Today;
                g.Packets.RemoveAll(p => p.OfClub);
                foreach (ClubFeeTemplateVO row in server.Tables.Rows<ClubFeeTemplateVO>().GroupBy(r => r.feeType).Select(t => t.OrderBy(r => r.feeLevel).First()))
                    g.Packets.Add(new Packet { Key = g.NextKey++, Row = row, Sender = club.Name, OfClub = true, Left = row.feeRewardNum });
            }
            return g;
        }

        public static State StateOf(Role role)
        {
            State st = role.State<State>();
            if (st.Day != role.Server.Today)
            {
                st.Day = role.Server.Today;
                st.Sends = st.Grabs = 0;
            }
            return st;
        }

        private static ClubGiftInfoBean ClubBean(Packet p, long uid) => new ClubGiftInfoBean
        {
            giftKey = p.Key, giftId = p.Row.feeID, useNum = p.Grabs.Count, isGet = p.Grabs.Any(g => g.who.Uid == uid) ? 1 : 0,
            MaxRoleName = p.Grabs.OrderByDescending(g => g.count).Select(g => g.who.Name).FirstOrDefault() ?? string.Empty,
        };

        private static RoleGiftInfoBean RoleBean(Packet p, long uid) => new RoleGiftInfoBean
        {
            giftKey = p.Key, giftId = p.Row.feeID, giftRoleName = p.Sender, useNum = p.Grabs.Count, isGet = p.Grabs.Any(g => g.who.Uid == uid) ? 1 : 0,
        };

        /// <summary>The red packet lists of the role's club (CG_Enter_Club).</summary>
        public static void Load(Session s, Club.Data club)
        {
            Gifts g = Of(s.Server, club);
            State st = StateOf(s.Role);
            long uid = s.Role.Info.roleKey;
            s.Send(NetMessageType.GC_Load_Club_Gift_Info, new GC_Load_Club_Gift_Info_Msg
            {
                sendTimes = st.Sends, getTimes = st.Grabs, myGiftInfoList = st.Log.ToList(),
                clubGiftInfoList = g.Packets.Where(p => p.OfClub).Select(p => ClubBean(p, uid)).ToList(),
                roleGiftInfoList = g.Packets.Where(p => !p.OfClub).Select(p => RoleBean(p, uid)).ToList(),
            });
        }

        /// <summary>Tells the server's roles in the club of a packet added or changed.</summary>
        private static void Update(GameServer server, Club.Data club, Packet p, int operType)
        {
            foreach (Role role in server.Roles.Values.Where(r => club.Of(r.Info.roleKey) != null))
            {
                if (p.OfClub)
                    role.Push(NetMessageType.GC_Update_ClubGiftInfo, new GC_Update_ClubGiftInfo_Msg { operType = operType, myGiftInfoList = ClubBean(p, role.Info.roleKey) });
                else
                    role.Push(NetMessageType.GC_Update_GetClubGift, new GC_Update_GetClubGift_Msg { operType = operType, roleGiftInfoList = RoleBean(p, role.Info.roleKey) });
            }
        }

        private static void Count(Dictionary<long, int> counts, long uid, int n) => counts[uid] = (counts.TryGetValue(uid, out int had) ? had : 0) + n;

        public override void Register(GameServer server)
        {
            // The day's club packets and counts, where the client asks at its entry into the club only.
            server.AtDayChange(s =>
            {
                if (Club.MemberOf(s.Role) != null)
                    Load(s, Club.ClubOf(s.Role));
            });
            server.On(NetMessageType.CG_SendClubGift, (s, m) =>
            {
                CG_SendClubGift_Msg req = s.Read<CG_SendClubGift_Msg>(m);
                Club.Data club = Club.ClubOf(s.Role);
                Club.Member me = Club.MemberOf(s.Role);
                ClubFeeTemplateVO row = s.Server.Tables.Rows<ClubFeeTemplateVO>().FirstOrDefault(r => r.feeID == req.giftId);
                State st = StateOf(s.Role);
                int feedback = club == null || club.Id != req.clubId || row == null || club.Lv < row.openLevel || s.Role.Info.vipLv < row.vipLevel ? NotReached
                    : st.Sends >= s.Server.Tables.Rows<ClubConstantTemplateVO>().First().sendFeeLimit ? NoSends : !s.Role.PayDiamond(row.costNum) ? TooFewDiamonds : 0;
                if (feedback == 0)
                {
                    st.Sends++;
                    s.Role.PushRes();
                    if (row.rewardNum1 > 0) Items.Give(s.Role, row.rewardType1, row.rewardID1, row.rewardNum1);
                    if (row.rewardNum2 > 0) Items.Give(s.Role, row.rewardType2, row.rewardID2, row.rewardNum2);
                    club.Exp += row.clubexp;
                    Gifts g = Of(s.Server, club);
                    Count(g.Sent, me.Uid, 1);
                    Count(g.Paid, me.Uid, row.costNum);
                    Packet p = new Packet { Key = g.NextKey++, Row = row, Sender = me.Name, SenderUid = me.Uid, Left = row.feeRewardNum };
                    g.Packets.Add(p);
                    Update(s.Server, club, p, ClubRedPacketDataCenter.UpdateAdd);
                }
                s.Send(NetMessageType.GC_SendClubGift, new GC_SendClubGift_Msg { feedback = feedback, sendTimes = st.Sends });
            });
            server.On(NetMessageType.CG_GetClubGift, (s, m) =>
            {
                CG_GetClubGift_Msg req = s.Read<CG_GetClubGift_Msg>(m);
                Club.Data club = Club.ClubOf(s.Role);
                Club.Member me = Club.MemberOf(s.Role);
                Packet p = club == null || club.Id != req.clubId ? null : Of(s.Server, club).Packets.FirstOrDefault(x => x.Key == req.giftKey);
                State st = StateOf(s.Role);
                int feedback = p == null || (p.OfClub && club.Lv < p.Row.openLevel) ? NotReached : p.Grabs.Any(g => g.who == me) ? Grabbed : p.Grabs.Count >= p.Row.feeNum ? Empty
                    : st.Grabs >= s.Server.Tables.Rows<ClubConstantTemplateVO>().First().getFeeLimit ? NoGrabs : 0;
                if (feedback != 0)
                {
                    s.Send(NetMessageType.GC_GetClubGift, new GC_GetClubGift_Msg { feedback = feedback, reward = new RewardData(), getTimes = st.Grabs });
                    return;
                }
                int shares = p.Row.feeNum - p.Grabs.Count;
                long count = shares == 1 ? p.Left : Math.Max(1, Math.Min(p.Left - (shares - 1), p.Left / shares * random.Next(p.Row.minRatio, p.Row.maxRatio + 1) / 100));
                p.Left -= count;
                p.Grabs.Add((me, count));
                st.Grabs++;
                Gifts gifts = Of(s.Server, club);
                Count(gifts.Got, me.Uid, 1);
                if (p.Row.feeRewardType == (int)EItemType.Diamond)
                    Count(gifts.GotDiamonds, me.Uid, (int)count);
                Items.Give(s.Role, p.Row.feeRewardType, p.Row.feeRewardID, count);
                MyGiftInfoBean log = new MyGiftInfoBean { giftRoleName = p.Sender, itemType = p.Row.feeRewardType, itemId = p.Row.feeRewardID, itemCount = (int)count };
                st.Log.Add(log);
                s.Role.Push(NetMessageType.GC_Update_MyGetClubGift, new GC_Update_MyGetClubGift_Msg { clubGiftInfoList = log });
                Update(s.Server, club, p, ClubRedPacketDataCenter.UpdateModify);
                s.Send(NetMessageType.GC_GetClubGift, new GC_GetClubGift_Msg { reward = new RewardData { rewardKind = p.Row.feeRewardType, rewardId = p.Row.feeRewardID, rewardCount = (int)count }, getTimes = st.Grabs });
            });
            server.On(NetMessageType.CG_Show_RoleSendGiftRank, (s, m) =>
            {
                CG_Show_RoleSendGiftRank_Msg req = s.Read<CG_Show_RoleSendGiftRank_Msg>(m);
                Club.Data club = Club.Get(s.Server, req.clubId);
                Gifts g = club == null ? null : Of(s.Server, club);
                Dictionary<long, int> counts = req.rankType == 1 ? g?.Sent : g?.Got, diamonds = req.rankType == 1 ? g?.Paid : g?.GotDiamonds;
                int rank = 0;
                s.Send(NetMessageType.GC_Show_RoleSendGiftRank, new GC_Show_RoleSendGiftRank_Msg
                {
                    feedback = club == null ? Club.NoSuchClub : 0, rankType = req.rankType,
                    clubGiftRankList = club == null ? new List<ClubGiftRankBean>() : club.Members.Where(x => counts.ContainsKey(x.Uid))
                        .OrderByDescending(x => diamonds.TryGetValue(x.Uid, out int d) ? d : 0).ThenByDescending(x => counts[x.Uid]).Select(x => new ClubGiftRankBean
                        {
                            uid = x.Uid, rank = ++rank, headIcon = x.Image, roleName = x.Name, roleLv = x.SeenBy(s.Role).Lv, roleVipLv = x.Vip, giftNum = counts[x.Uid], diamondNum = diamonds.TryGetValue(x.Uid, out int n) ? n : 0,
                        }).ToList(),
                });
            });
            server.On(NetMessageType.CG_Show_GiftRewardInfo, (s, m) =>
            {
                CG_Show_GiftRewardInfo_Msg req = s.Read<CG_Show_GiftRewardInfo_Msg>(m);
                Club.Data club = Club.Get(s.Server, req.clubId);
                Packet p = club == null ? null : Of(s.Server, club).Packets.FirstOrDefault(x => x.Key == req.giftKey);
                s.Send(NetMessageType.GC_Show_GiftRewardInfo, new GC_Show_GiftRewardInfo_Msg
                {
                    feedback = p == null ? NotReached : 0,
                    clubGiftRewardList = p == null ? new List<ClubGiftRewardBean>() : p.Grabs.Select(g => new ClubGiftRewardBean
                    {
                        uid = g.who.Uid, headIcon = g.who.Image, lv = g.who.SeenBy(s.Role).Lv, vipLv = g.who.Vip, roleName = g.who.Name, itemType = p.Row.feeRewardType, itemId = p.Row.feeRewardID, itemNum = (int)g.count,
                    }).ToList(),
                });
            });
        }
    }
}

// Stand-in for the game server's treasure draw (LotteryGCHandler): the draws with their free uses
// and cooldowns (CG_Show_Lottery, and at the server's day change), a single or ten draw (CG_Lottery)
// that takes the free use, the tickets or the diamonds of the Lottery row and gives what the
// ItemLibrary rows' weights draw, and the server-wide log of the draws whose rows are announced
// (CG_Get_Lottery_BroadCast).
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Lottery : Group
    {
        /// <summary>ErrorTemplate codes of the refusals (diamonds: Recruit.NoDiamond).</summary>
        public const int NoTicket = -19004, NoLottery = -19005;
        /// <summary>Free daily uses (freeType 1) or free after a cooldown (freeType 2).</summary>
        public const int DailyFree = 1, CdFree = 2;
        /// <summary>The Lottery row type whose draws also give essence, one a draw.</summary>
        public const int EssenceType = 3;
        private const int LogLength = 20;

        public class State
        {
            public Dictionary<int, int> UsedToday = new Dictionary<int, int>();
            public Dictionary<int, long> FreeAt = new Dictionary<int, long>();
            public DateTime Day;
        }

        public static State Of(Role role)
        {
            State state = role.State<State>();
            if (state.Day != role.Server.Today)
            {
                state.Day = role.Server.Today;
                state.UsedToday.Clear();
            }
            return state;
        }

        private static readonly Random Dice = new Random();

        /// <summary>The server's record of the announced draws, of every role, oldest first.</summary>
        private readonly List<LotteryBroadCastInfo> log = new List<LotteryBroadCastInfo>();

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Show_Lottery, (s, m) =>
            {
                s.Read<CG_Show_Lottery_Msg>(m);
                Show(s);
            });
            // The day's free draws back, where the client asks again only when a cooldown ends or at its entry into the city.
            server.AtDayChange(s =>
            {
                if (s.Role.OpenFunctions.Contains((int)EmFunctionPointType.Lottery))
                    Show(s);
            });
            server.On(NetMessageType.CG_Lottery, (s, m) =>
            {
                CG_Lottery_Msg req = s.Read<CG_Lottery_Msg>(m);
                LotteryTemplateVO row = s.Server.Tables.Rows<LotteryTemplateVO>().FirstOrDefault(r => r.ID == req.id);
                GC_Lottery_Msg reply = new GC_Lottery_Msg { id = req.id };
                reply.feedback = row == null || (req.times != 1 && req.times != 10) ? NoLottery : Pay(s.Role, row, req.times);
                if (reply.feedback == 0)
                {
                    reply.lotteryRewardList = Draw(s.Role, row, req.times);
                    reply.leftTimes = LeftTimes(s.Role, row);
                    reply.freeCdTime = FreeCd(s.Role, row);
                }
                s.Send(NetMessageType.GC_Lottery, reply);
            });
            server.On(NetMessageType.CG_Get_Lottery_BroadCast, (s, m) =>
            {
                s.Read<CG_Get_Lottery_BroadCast_Msg>(m);
                GC_Get_Lottery_BroadCast_Msg reply = new GC_Get_Lottery_BroadCast_Msg();
                lock (log) reply.lotteryMsgList.AddRange(log);
                s.Send(NetMessageType.GC_Get_Lottery_BroadCast, reply);
            });
        }

        private static void Show(Session s)
        {
            GC_Show_Lottery_Msg reply = new GC_Show_Lottery_Msg();
            foreach (LotteryTemplateVO row in s.Server.Tables.Rows<LotteryTemplateVO>())
                reply.lotteryList.Add(new LotteryInfo { id = row.ID, leftTimes = LeftTimes(s.Role, row), freeCdTime = FreeCd(s.Role, row) });
            s.Send(NetMessageType.GC_Show_Lottery, reply);
        }

        private static int LeftTimes(Role role, LotteryTemplateVO row)
            => row.freeType == DailyFree ? Math.Max(0, row.freeNum - (Of(role).UsedToday.TryGetValue(row.ID, out int used) ? used : 0)) : 0;

        private static long FreeCd(Role role, LotteryTemplateVO row)
            => Of(role).FreeAt.TryGetValue(row.ID, out long at) ? Math.Max(0, at - role.Server.NowMs) : 0;

        /// <summary>
        /// Takes what the draw costs: a single draw is free while the row's free use is there (a
        /// daily use left, the cooldown over); else the tickets when the role holds enough, else the
        /// diamonds of a diamond row. 0 when paid.
        /// </summary>
        public static int Pay(Role role, LotteryTemplateVO row, int times)
        {
            State state = Of(role);
            if (times == 1 && FreeCd(role, row) <= 0 && (row.freeType == CdFree || (row.freeType == DailyFree && LeftTimes(role, row) > 0)))
            {
                if (row.freeType == DailyFree)
                    state.UsedToday[row.ID] = (state.UsedToday.TryGetValue(row.ID, out int used) ? used : 0) + 1;
                state.FreeAt[row.ID] = role.Server.NowMs + row.freeCD * 1000L;
                return 0;
            }
            int tickets = times == 1 ? row.itemNum : row.itemTenNum;
            if (Items.CountOf(role, row.itemType, row.itemID) >= tickets)
                return Items.Take(role, row.itemType, row.itemID, tickets) ? 0 : NoTicket;
            if (row.isDiamond != 1)
                return NoTicket;
            if (!role.PayDiamond(times == 1 ? row.oneNum : row.tenNum))
                return Recruit.NoDiamond;
            role.PushRes();
            return 0;
        }

        /// <summary>
        /// Draws by the weights of the row's library (a ten draw: its last from the tenTimes
        /// library), gives the role what was drawn, and logs the rows that are announced.
        /// </summary>
        public List<LotteryRewardInfo> Draw(Role role, LotteryTemplateVO row, int times)
        {
            List<LotteryRewardInfo> rewards = new List<LotteryRewardInfo>();
            List<ItemLibraryTemplateVO> rows = role.Server.Tables.Rows<ItemLibraryTemplateVO>();
            for (int i = 0; i < times; i++)
            {
                int library = i == 9 ? row.tenTimes : row.library;
                ItemLibraryTemplateVO drawn = Pick(rows.Where(r => r.libraryID == library).ToList());
                if (drawn == null)
                    continue;
                LotteryRewardInfo reward = new LotteryRewardInfo { itemType = drawn.itemType, itemId = drawn.itemID, itemCount = drawn.itemNum, isMessage = drawn.message != 0 ? 1 : 0 };
                if (drawn.itemType != (int)EItemType.Hero)
                    Items.Give(role, drawn.itemType, drawn.itemID, drawn.itemNum);
                // A hero the role holds comes as its fragments.
                else if (Heroes.Gain(role, drawn.itemID) is (int fragmentId, int count) && fragmentId != 0)
                    (reward.itemType, reward.itemId, reward.itemCount) = ((int)EItemType.HeroDebris, fragmentId, count);
                rewards.Add(reward);
                if (drawn.message != 0)
                    lock (log)
                    {
                        log.Add(new LotteryBroadCastInfo { msgId = drawn.message, roleName = role.Info.name, msgTime = role.Server.NowMs });
                        if (log.Count > LogLength)
                            log.RemoveAt(0);
                    }
            }
            if (row.treasureType == EssenceType)
                Items.Give(role, (int)EItemType.Essence, 0, rewards.Count);
            return rewards;
        }

        private static ItemLibraryTemplateVO Pick(List<ItemLibraryTemplateVO> library)
        {
            int roll = Dice.Next(Math.Max(1, library.Sum(r => r.weight)));
            foreach (ItemLibraryTemplateVO row in library)
            {
                if (roll < row.weight)
                    return row;
                roll -= row.weight;
            }
            return null;
        }
    }
}

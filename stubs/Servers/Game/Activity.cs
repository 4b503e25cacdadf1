// Stand-in for the game server's operation events (the client's ActivityGCHandler group): the
// events it runs, each from a day before the server started to a week after it, on its clock (the god-of-wealth
// betting, the roulette, a level goal, an exchange, a daily spin and half-price goods), listed at
// login; the goals' details with the role's progress, a reward whose condition the role meets
// claimed once; the goods bought up to their counts; the exchanges of the ActivityExchange rows,
// each up to its count, for the materials the row takes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using com.game.module.net;

namespace Servers.Game
{
    public class Activity : Group
    {
        public const int NotReached = -2341, TooFewMaterials = -2361, ExchangedOut = -2362;
        public const int LevelGoalId = 3, ExchangeId = 4, DailySpinId = 5, HalfPriceId = 6;
        /// <summary>The level goal's conditions: a level and its reward (item type, id, count).</summary>
        public static readonly int[][] LevelGoals = { new[] { 30, 2, 2, 100 }, new[] { 31, 2, 2, 200 }, new[] { 32, 1, 1, 100000 } };
        /// <summary>The half-price event's goods: reward (item type, count), old and new diamond price, times the event allows.</summary>
        public static readonly int[][] HalfPrice = { new[] { 1, 100000, 100, 50, 5 }, new[] { 4, 10000, 400, 200, 1 } };
        /// <summary>When each server started, on its clock.</summary>
        private static readonly ConditionalWeakTable<GameServer, object> started = new ConditionalWeakTable<GameServer, object>();

        public class State
        {
            /// <summary>The claimed conditions, as activity id * 100 + condition id.</summary>
            public HashSet<int> Claimed = new HashSet<int>();
            /// <summary>How many times each ActivityExchange row, and each half-price goods (activity id * 100 + goods id), was exchanged.</summary>
            public Dictionary<int, int> Exchanged = new Dictionary<int, int>();
        }

        public static readonly ActivityList[] Events =
        {
            Event(1, ActivityType.GOD_GAMBLING, ActivtyTemplateType.Jump, "财神"),
            Event(2, ActivityType.ROULETTE_ACTIVITY, ActivtyTemplateType.Jump, "幸运大转盘"),
            Event(LevelGoalId, ActivityType.LEVEL_GOAL, ActivtyTemplateType.Common, "冲级有礼"),
            Event(ExchangeId, ActivityType.EXCHANGE_ACTIVITY, ActivtyTemplateType.Jump, "限时兑换"),
            Event(DailySpinId, ActivityType.LOTTERY_GOAL, ActivtyTemplateType.Daily, "每日转盘"),
            Event(HalfPriceId, ActivityType.HALF_PRICE_EXCHANGE, ActivtyTemplateType.Exchange, "半价兑换"),
        };

        /// <summary>The panel each jump event opens.</summary>
        public static readonly Dictionary<int, string> Jumps = new Dictionary<int, string> { [1] = "BettingPanel", [2] = "RoulettePanel", [ExchangeId] = "OperationActivityExchangePanel", [LimitRecruit.ActivityId] = UIPanelDefine.LimitRecruitPanel };

        private static ActivityList Event(int id, ActivityType type, ActivtyTemplateType model, string name)
            => new ActivityList { operType = 1, activityId = id, modelType = (int)model, activityType = (int)type, type = (int)type, activityName = name, activityNotice = name, activityPic = "0" };

        public static long StartTime(GameServer server) => Started(server, -1);
        public static long EndTime(GameServer server) => Started(server, 7);
        private static long Started(GameServer server, int days) => new DateTimeOffset(((DateTime)started.GetValue(server, s => s.Now)).AddDays(days)).ToUnixTimeMilliseconds();

        public override void Register(GameServer server)
        {
            // The events count from the server's start.
            StartTime(server);
            server.AtLogin(s => s.Send(NetMessageType.GC_Show_Activity, new GC_Show_Activity_Msg { activityList = Events.ToList() }));
            server.On(NetMessageType.CG_Show_ActivityDetail, (s, m) =>
            {
                int id = s.Read<CG_Show_ActivityDetail_Msg>(m).activityId;
                if (id == LevelGoalId || id == DailySpinId)
                    s.Send(NetMessageType.GC_Show_ActivityDetail, Detail(s.Role, id));
                else if (id == HalfPriceId)
                    s.Send(NetMessageType.GC_Show_ExchangeDetail, Goods(s.Role));
                else if (Jumps.ContainsKey(id))
                    s.Send(NetMessageType.GC_Show_GodGamblingDetail, new GC_Show_GodGamblingDetail_Msg { activityId = id, startTime = StartTime(s.Server), endTime = EndTime(s.Server), jumpTo = Jumps[id] });
            });
            server.On(NetMessageType.CG_Get_ActivityReward, (s, m) =>
            {
                CG_Get_ActivityReward_Msg req = s.Read<CG_Get_ActivityReward_Msg>(m);
                if (req.activityId == LimitRecruit.ActivityId)
                {
                    LimitRecruit.OpenBox(s, req);
                    return;
                }
                ActivityItemBean item = req.activityId == LevelGoalId || req.activityId == DailySpinId ? Detail(s.Role, req.activityId).activityItemBeanList.FirstOrDefault(i => i.activityItemId == req.conditionId) : null;
                GC_Get_ActivityReward_Msg reply = new GC_Get_ActivityReward_Msg();
                ExchangeActivityItemBean goods = req.activityId == HalfPriceId ? Goods(s.Role).exchangeActivityItemList.FirstOrDefault(g => g.itemId == req.conditionId) : null;
                if (goods != null)
                {
                    RewardData price = goods.afterConsumeList[0], reward = goods.itemRewardList[0];
                    if (req.count < 1 || goods.getExchangeTimes + req.count > goods.canExchangeTimes)
                        reply.feedback = ExchangedOut;
                    else if (!Items.Take(s.Role, price.rewardKind, price.rewardId, (long)price.rewardCount * req.count))
                        reply.feedback = TooFewMaterials;
                    else
                    {
                        Items.Give(s.Role, reward.rewardKind, reward.rewardId, (long)reward.rewardCount * req.count);
                        State st = s.Role.State<State>();
                        st.Exchanged[req.activityId * 100 + goods.itemId] = goods.getExchangeTimes + req.count;
                        s.Role.Push(NetMessageType.GC_Show_ExchangeDetail, Goods(s.Role));
                    }
                }
                else if (item == null || item.rewardState != 1)
                    reply.feedback = NotReached;
                else
                {
                    s.Role.State<State>().Claimed.Add(req.activityId * 100 + item.activityItemId);
                    foreach (RewardData reward in item.itemRewardList)
                        Items.Give(s.Role, reward.rewardKind, reward.rewardId, reward.rewardCount);
                    s.Role.Push(NetMessageType.GC_Show_ActivityDetail, Detail(s.Role, req.activityId));
                }
                s.Send(NetMessageType.GC_Get_ActivityReward, reply);
            });
            server.On(NetMessageType.CG_Exchange_Data, (s, m) =>
            {
                s.Read<CG_Exchange_Data_Msg>(m);
                s.Send(NetMessageType.GC_Exchange_Data, ExchangeData(s.Role));
            });
            server.On(NetMessageType.CG_Request_Exchange, (s, m) =>
            {
                int id = s.Read<CG_Request_Exchange_Msg>(m).exchangeId;
                State st = s.Role.State<State>();
                ActivityExchangeTemplateVO row = s.Server.Tables.Rows<ActivityExchangeTemplateVO>().FirstOrDefault(r => r.exchangeId == id && r.activityId == ExchangeId);
                var costs = row == null ? new int[0][] : new[] { new[] { row.itemType1, row.itemId1, row.itemNum1 }, new[] { row.itemType2, row.itemId2, row.itemNum2 },
                    new[] { row.itemType3, row.itemId3, row.itemNum3 }, new[] { row.itemType4, row.itemId4, row.itemNum4 } }.Where(c => c[2] > 0).ToArray();
                GC_Request_Exchange_Msg reply = new GC_Request_Exchange_Msg { activityId = ExchangeId, exchangeId = id };
                if (row == null || st.Exchanged.GetValueOrDefault(id) >= row.time)
                    reply.feedback = ExchangedOut;
                else if (costs.Any(c => Items.CountOf(s.Role, c[0], c[1]) < c[2]))
                    reply.feedback = TooFewMaterials;
                else
                {
                    foreach (int[] c in costs)
                        Items.Take(s.Role, c[0], c[1], c[2]);
                    Items.Give(s.Role, row.rewardType, row.rewardId, row.rewardNum);
                    st.Exchanged[id] = st.Exchanged.GetValueOrDefault(id) + 1;
                }
                s.Send(NetMessageType.GC_Request_Exchange, reply);
            });
        }

        /// <summary>The half-price goods with the role's exchanges of each.</summary>
        public static GC_Show_ExchangeDetail_Msg Goods(Role role)
        {
            var msg = new GC_Show_ExchangeDetail_Msg { activityId = HalfPriceId, startTime = StartTime(role.Server), endTime = EndTime(role.Server) };
            for (int i = 0; i < HalfPrice.Length; i++)
            {
                int[] g = HalfPrice[i];
                msg.exchangeActivityItemList.Add(new ExchangeActivityItemBean
                {
                    itemId = i + 1, canExchangeTimes = g[4], getExchangeTimes = role.State<State>().Exchanged.GetValueOrDefault(HalfPriceId * 100 + i + 1), resetType = 0,
                    beforeConsumeList = { new RewardData { rewardKind = (int)EItemType.Diamond, rewardId = (int)EItemType.Diamond, rewardCount = g[2] } },
                    afterConsumeList = { new RewardData { rewardKind = (int)EItemType.Diamond, rewardId = (int)EItemType.Diamond, rewardCount = g[3] } },
                    itemRewardList = { new RewardData { rewardKind = g[0], rewardId = g[0], rewardCount = g[1] } },
                });
            }
            return msg;
        }

        /// <summary>The exchange event's seconds left and the role's exchanges of its ActivityExchange rows.</summary>
        public static GC_Exchange_Data_Msg ExchangeData(Role role)
            => new GC_Exchange_Data_Msg
            {
                activityId = ExchangeId,
                lastTime = (int)Math.Max(0, (EndTime(role.Server) - role.Server.NowMs) / 1000),
                infoList = role.State<State>().Exchanged.Where(e => e.Key < 100).Select(e => new ExchangeInfo { activityId = ExchangeId, exchangeId = e.Key, exchangeNum = e.Value }).ToList(),
            };

        /// <summary>
        /// An event's conditions, each 0 not reached, 1 to claim, 2 claimed: the level goal's levels; the
        /// daily spin's days of the event (the server's days, changing at 05:00), today's to claim once the role has spun the roulette today.
        /// </summary>
        public static GC_Show_ActivityDetail_Msg Detail(Role role, int id)
        {
            State st = role.State<State>();
            int today = (role.Server.Today - DateTimeOffset.FromUnixTimeMilliseconds(StartTime(role.Server)).LocalDateTime.AddHours(-GameServer.DayChangeHour).Date).Days + 1;
            var msg = new GC_Show_ActivityDetail_Msg { activityId = id, startTime = StartTime(role.Server), endTime = EndTime(role.Server), curDay = today };
            for (int i = 1; i <= (id == LevelGoalId ? LevelGoals.Length : 8); i++)
            {
                bool met = id == LevelGoalId ? role.Info.lv >= LevelGoals[i - 1][0] : i == today && role.State<TurnTable.State>().LastSpin == role.Server.Today;
                RewardData reward = id == LevelGoalId ? new RewardData { rewardKind = LevelGoals[i - 1][1], rewardId = LevelGoals[i - 1][2], rewardCount = LevelGoals[i - 1][3] }
                    : new RewardData { rewardKind = (int)EItemType.Diamond, rewardId = (int)EItemType.Diamond, rewardCount = 20 * i };
                msg.activityItemBeanList.Add(new ActivityItemBean
                {
                    activityItemId = i,
                    progress = id == LevelGoalId ? "Activity_LevelGoal#" + Math.Min(role.Info.lv, LevelGoals[i - 1][0]) + "#" + LevelGoals[i - 1][0] : "Activity_DailySpin#" + i,
                    rewardState = st.Claimed.Contains(id * 100 + i) ? 2 : met ? 1 : 0,
                    jumpTo = "",
                    itemRewardList = new List<RewardData> { reward },
                });
            }
            if (id == DailySpinId)
                msg.globalRewardList.Add(new RewardData { rewardKind = (int)EItemType.Gold, rewardId = (int)EItemType.Gold, rewardCount = 100000 });
            return msg;
        }
    }
}

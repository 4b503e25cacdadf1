// Stand-in for the game server's operation events (the client's ActivityGCHandler group): the
// events it runs, each from a day before the server started to a week after it (the god-of-wealth
// betting, the roulette and a level goal), listed at login; a level goal's detail with the role's
// progress, and a reward whose condition the role meets claimed once.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Activity : Group
    {
        public const int NotReached = -2341;
        public const int LevelGoalId = 3;
        /// <summary>The level goal's conditions: a level and its reward (item type, id, count).</summary>
        public static readonly int[][] LevelGoals = { new[] { 30, 2, 2, 100 }, new[] { 31, 2, 2, 200 }, new[] { 32, 1, 1, 100000 } };
        public static readonly DateTimeOffset Started = DateTimeOffset.UtcNow;

        public class State
        {
            public HashSet<int> Claimed = new HashSet<int>();
        }

        public static readonly ActivityList[] Events =
        {
            Event(1, ActivityType.GOD_GAMBLING, ActivtyTemplateType.Jump, "财神"),
            Event(2, ActivityType.ROULETTE_ACTIVITY, ActivtyTemplateType.Jump, "幸运大转盘"),
            Event(LevelGoalId, ActivityType.LEVEL_GOAL, ActivtyTemplateType.Common, "冲级有礼"),
        };

        /// <summary>The panel each jump event opens.</summary>
        public static readonly Dictionary<int, string> Jumps = new Dictionary<int, string> { [1] = "BettingPanel", [2] = "RoulettePanel" };

        private static ActivityList Event(int id, ActivityType type, ActivtyTemplateType model, string name)
            => new ActivityList { operType = 1, activityId = id, modelType = (int)model, activityType = (int)type, type = (int)type, activityName = name, activityNotice = name, activityPic = "0" };

        public static long StartTime => Started.AddDays(-1).ToUnixTimeMilliseconds();
        public static long EndTime => Started.AddDays(7).ToUnixTimeMilliseconds();

        public override void Register(GameServer server)
        {
            server.AtLogin(s => s.Send(NetMessageType.GC_Show_Activity, new GC_Show_Activity_Msg { activityList = Events.ToList() }));
            server.On(NetMessageType.CG_Show_ActivityDetail, (s, m) =>
            {
                int id = s.Read<CG_Show_ActivityDetail_Msg>(m).activityId;
                if (id == LevelGoalId)
                    s.Send(NetMessageType.GC_Show_ActivityDetail, Detail(s.Role));
                else
                    s.Send(NetMessageType.GC_Show_GodGamblingDetail, new GC_Show_GodGamblingDetail_Msg { activityId = id, startTime = StartTime, endTime = EndTime, jumpTo = Jumps.GetValueOrDefault(id) });
            });
            server.On(NetMessageType.CG_Get_ActivityReward, (s, m) =>
            {
                CG_Get_ActivityReward_Msg req = s.Read<CG_Get_ActivityReward_Msg>(m);
                ActivityItemBean item = req.activityId == LevelGoalId ? Detail(s.Role).activityItemBeanList.FirstOrDefault(i => i.activityItemId == req.conditionId) : null;
                GC_Get_ActivityReward_Msg reply = new GC_Get_ActivityReward_Msg();
                if (item == null || item.rewardState != 1)
                    reply.feedback = NotReached;
                else
                {
                    s.Role.State<State>().Claimed.Add(item.activityItemId);
                    foreach (RewardData reward in item.itemRewardList)
                        Items.Give(s.Role, reward.rewardKind, reward.rewardId, reward.rewardCount);
                    s.Role.Push(NetMessageType.GC_Show_ActivityDetail, Detail(s.Role));
                }
                s.Send(NetMessageType.GC_Get_ActivityReward, reply);
            });
        }

        /// <summary>The level goal's conditions: 0 not reached, 1 to claim, 2 claimed.</summary>
        public static GC_Show_ActivityDetail_Msg Detail(Role role)
        {
            State st = role.State<State>();
            var msg = new GC_Show_ActivityDetail_Msg { activityId = LevelGoalId, startTime = StartTime, endTime = EndTime, curDay = (int)(DateTimeOffset.UtcNow - Started).TotalDays + 2 };
            for (int i = 0; i < LevelGoals.Length; i++)
            {
                int[] goal = LevelGoals[i];
                msg.activityItemBeanList.Add(new ActivityItemBean
                {
                    activityItemId = i + 1,
                    progress = "Activity_LevelGoal#" + Math.Min(role.Info.lv, goal[0]) + "#" + goal[0],
                    rewardState = st.Claimed.Contains(i + 1) ? 2 : role.Info.lv >= goal[0] ? 1 : 0,
                    jumpTo = "",
                    itemRewardList = new List<RewardData> { new RewardData { rewardKind = goal[1], rewardId = goal[2], rewardCount = goal[3] } },
                });
            }
            return msg;
        }
    }
}

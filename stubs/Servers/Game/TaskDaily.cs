// Stand-in for the game server's daily chores (the daily half of the client's TaskGCHandler group):
// the dailytask rows with the role's counts, which go up when the role does what a chore's "go"
// function is (its travelID); a finished chore's reward, exp and points once; the point chests of
// the dailychest rows once each; all of them a server day's (the list goes out at login and again at
// the server's day change, as the client never asks for it).
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class TaskDaily : Group
    {
        public const int NotFinished = -2311, Claimed = -2312, TooFewPoints = -2313;

        public class State
        {
            public Dictionary<int, TaskDailyData> Tasks = new Dictionary<int, TaskDailyData>();
            public int Points;
            public List<int> Boxes = new List<int>();
            /// <summary>The server day the counts, points and chests are of.</summary>
            public DateTime Day;
        }

        /// <summary>The role's chores of the server's day: a new day starts them afresh.</summary>
        private static State StateOf(Role role)
        {
            State st = role.State<State>();
            if (st.Day != role.Server.Today)
            {
                st.Day = role.Server.Today;
                st.Tasks.Clear();
                st.Points = 0;
                st.Boxes.Clear();
            }
            return st;
        }

        public override void Register(GameServer server)
        {
            server.AtLogin(s => s.Send(NetMessageType.GC_DailyTask_List, List(s.Role)));
            server.AtDayChange(s => s.Send(NetMessageType.GC_DailyTask_List, List(s.Role)));
            server.On(NetMessageType.CG_TaskDaily_Reward, (s, m) =>
            {
                int id = s.Read<CG_TaskDaily_Reward_Msg>(m).taskId;
                dailytaskTemplateVO row = s.Server.Tables.Rows<dailytaskTemplateVO>().FirstOrDefault(r => r.id == id);
                TaskDailyData task = row == null ? null : Of(s.Role, id);
                GC_TaskDaily_Reward_Msg reply = new GC_TaskDaily_Reward_Msg();
                if (task == null || task.count < row.times)
                    reply.feedback = NotFinished;
                else if (task.isgain == 1)
                    reply.feedback = Claimed;
                else
                {
                    task.isgain = 1;
                    Items.Give(s.Role, row.rewardType1, row.rewardID1, row.rewardNum1);
                    Items.Give(s.Role, row.rewardType2, row.rewardID2, row.rewardNum2);
                    Items.Give(s.Role, (int)EItemType.PlayerExp, 0, row.playerExp * s.Role.Info.lv);
                    StateOf(s.Role).Points += row.points;
                    PushTask(s.Role, task);
                    PushPoints(s.Role);
                }
                s.Send(NetMessageType.GC_TaskDaily_Reward, reply);
            });
            server.On(NetMessageType.CG_TaskDaily_IntegrationReward, (s, m) =>
            {
                int id = s.Read<CG_TaskDaily_IntegrationReward_Msg>(m).rewardId;
                State st = StateOf(s.Role);
                dailychestTemplateVO row = s.Server.Tables.Rows<dailychestTemplateVO>().FirstOrDefault(r => r.id == id);
                GC_TaskDaily_IntegrationReward_Msg reply = new GC_TaskDaily_IntegrationReward_Msg();
                if (row == null || st.Points < row.code)
                    reply.feedback = TooFewPoints;
                else if (st.Boxes.Contains(id))
                    reply.feedback = Claimed;
                else
                {
                    st.Boxes.Add(id);
                    Items.Give(s.Role, row.type1, row.id1, row.num1);
                    Items.Give(s.Role, row.type2, row.id2, row.num2);
                    Items.Give(s.Role, row.type3, row.id3, row.num3);
                    Items.Give(s.Role, row.type4, row.id4, row.num4);
                    PushPoints(s.Role);
                }
                s.Send(NetMessageType.GC_TaskDaily_IntegrationReward, reply);
            });
        }

        private static TaskDailyData Of(Role role, int id)
        {
            State st = StateOf(role);
            if (!st.Tasks.TryGetValue(id, out TaskDailyData task))
                st.Tasks[id] = task = new TaskDailyData { taskId = id };
            return task;
        }

        public static GC_DailyTask_List_Msg List(Role role)
        {
            State st = StateOf(role);
            return new GC_DailyTask_List_Msg
            {
                integral = st.Points,
                boxids = string.Join(",", st.Boxes),
                taskDailys_DatasList = role.Server.Tables.Rows<dailytaskTemplateVO>().Where(r => r.openlv <= role.Info.lv).Select(r => Of(role, r.id)).ToList(),
            };
        }

        /// <summary>The role did once what the chores whose "go" opens that function count: their counts go up, pushed.</summary>
        public static void Done(Role role, int functionId)
        {
            foreach (dailytaskTemplateVO row in role.Server.Tables.Rows<dailytaskTemplateVO>().Where(r => r.travelID == functionId && r.openlv <= role.Info.lv))
            {
                TaskDailyData task = Of(role, row.id);
                if (task.count < row.times)
                {
                    task.count++;
                    PushTask(role, task);
                }
            }
        }

        private static void PushTask(Role role, TaskDailyData task)
            => role.Push(NetMessageType.GC_DailyTask_Info, new GC_DailyTask_Info_Msg { taskId = task.taskId, count = task.count, isgain = task.isgain });

        private static void PushPoints(Role role)
        {
            State st = StateOf(role);
            role.Push(NetMessageType.GC_DailyTask_Integration, new GC_DailyTask_Integration_Msg { integral = st.Points, boxids = string.Join(",", st.Boxes) });
        }
    }
}

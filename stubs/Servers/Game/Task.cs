// Stand-in for the game server's main and side tasks (the task half of the client's TaskGCHandler
// group): the Task rows with the role's progress (a level task counts the role's level), pushed at
// login and after each change; a finished task turned in once for its rows' rewards.
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Task : Group
    {
        public const int NotFinished = -2321;
        // ETaskState: below the task's level, under way, finished, turned in.
        public const byte CannotReceive = 0, Receive = 2, CanFinish = 3;

        public class State
        {
            public HashSet<int> TurnedIn = new HashSet<int>();
        }

        public override void Register(GameServer server)
        {
            server.AtLogin(s => s.Send(NetMessageType.GC_Task_AllTaskList, List(s.Role)));
            server.On(NetMessageType.CG_Task_CommitTask, (s, m) =>
            {
                int id = s.Read<CG_Task_CommitTask_Msg>(m).taskId;
                TaskInfoData task = List(s.Role).taskInfos_DatasList.FirstOrDefault(t => t.taskId == id);
                GC_Task_RewardList_Msg reply = new GC_Task_RewardList_Msg();
                if (task == null || task.taskState != CanFinish)
                    reply.feedback = NotFinished;
                else
                {
                    s.Role.State<State>().TurnedIn.Add(id);
                    TaskTemplateVO row = s.Server.Tables.Rows<TaskTemplateVO>().First(r => r.taskID == id);
                    Items.Give(s.Role, row.rewardType1, row.rewardID1, row.reward1);
                    Items.Give(s.Role, row.rewardType2, row.rewardID2, row.reward2);
                    Items.Give(s.Role, row.rewardType3, row.rewardID3, row.reward3);
                    s.Role.Push(NetMessageType.GC_Task_AllTaskList, List(s.Role));
                }
                s.Send(NetMessageType.GC_Task_RewardList, reply);
            });
        }

        /// <summary>The tasks not yet turned in, each with its count against its target (value2); the role's level is the one count kept.</summary>
        public static GC_Task_AllTaskList_Msg List(Role role)
        {
            State st = role.State<State>();
            var tasks = new List<TaskInfoData>();
            foreach (TaskTemplateVO row in role.Server.Tables.Rows<TaskTemplateVO>().Where(r => !st.TurnedIn.Contains(r.taskID)))
            {
                int count = row.conditions == TaskConditionDefine.TASK_ROLE_LVEVL ? role.Info.lv : 0;
                byte state = role.Info.lv < row.level ? CannotReceive : count >= row.value2 ? CanFinish : Receive;
                tasks.Add(new TaskInfoData { taskId = row.taskID, taskState = state, count = count, maxCount = row.value2 });
            }
            return new GC_Task_AllTaskList_Msg { taskInfos_DatasList = tasks };
        }
    }
}

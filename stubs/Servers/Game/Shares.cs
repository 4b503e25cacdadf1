// Stand-in for the game server's invites and shares (ShareGCHandler group): each role's own invite
// code, a code entered once for the constant row's invitegift (the role's own and an unknown one refused), rewards by the Invite rows
// for the roles that entered the code, a daily reward by the Active rows for how many of them were
// active yesterday, and share tasks by the Share rows (reached, pushed at the level-up that reaches
// them, shared through the SDK, rewarded).
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Shares : Group
    {
        /// <summary>Feedback codes the client shows from the Error rows.</summary>
        public const int OwnCode = -1445, UnknownCode = -1446, CodeEntered = -1447, NotReached = -1448, Claimed = -1449;

        /// <summary>Share row condition: the role's level is at least the row's value.</summary>
        public const int ConditionLevel = 1;

        public class State
        {
            public string EnteredCode;
            public readonly List<Role> Invitees = new List<Role>();
            public readonly List<int> ClaimedTiers = new List<int>();
            /// <summary>The last day the daily reward of the Active rows was taken.</summary>
            public DateTime ActionRewardDay;
            /// <summary>The days the role entered the game.</summary>
            public readonly HashSet<DateTime> ActiveDays = new HashSet<DateTime>();
            /// <summary>Share tasks shared (taskID) and rewarded.</summary>
            public readonly HashSet<int> Shared = new HashSet<int>(), Rewarded = new HashSet<int>();
        }

        public static string CodeOf(Role role) => "I" + role.Info.roleKey;

        public override void Register(GameServer server)
        {
            server.AtLogin(s =>
            {
                State st = s.Role.State<State>();
                st.ActiveDays.Add(s.Server.Today);
                s.Send(NetMessageType.GC_Get_Share, MainInfo(s.Role));
                s.Send(NetMessageType.GC_Get_InvitationRewardList, new GC_Get_InvitationRewardList_Msg { rewardidlist = new List<int>(st.ClaimedTiers) });
                s.Send(NetMessageType.GC_Get_ShareList, new GC_Get_ShareList_Msg { shareList = s.Server.Tables.Rows<ShareTemplateVO>().Select(r => new Share { shareid = r.taskID, status = StatusOf(s.Role, r) }).ToList() });
            });
            server.On(NetMessageType.CG_Get_Invitation, (s, m) =>
            {
                s.Read<CG_Get_Invitation_Msg>(m);
                s.Send(NetMessageType.GC_Get_Invitation, new GC_Get_Invitation_Msg { invitationcount = s.Role.State<State>().Invitees.Count });
            });
            server.On(NetMessageType.CG_Invitation, (s, m) =>
            {
                string code = s.Read<CG_Invitation_Msg>(m).invitationnum.Trim();
                State st = s.Role.State<State>();
                Role inviter = s.Server.Roles.Values.FirstOrDefault(r => CodeOf(r) == code);
                var reply = new GC_Invitation_Msg();
                if (st.EnteredCode != null)
                    reply.feedback = CodeEntered;
                else if (inviter == s.Role)
                    reply.feedback = OwnCode;
                else if (inviter == null)
                    reply.feedback = UnknownCode;
                else
                {
                    st.EnteredCode = code;
                    inviter.State<State>().Invitees.Add(s.Role);
                    // The reward for entering a code: the constant row's invitegift, one of that item.
                    Bag.AddItem(s.Role, s.Server.Tables.Rows<constantTemplateVO>()[0].invitegift, 1);
                }
                s.Send(NetMessageType.GC_Invitation, reply);
            });
            server.On(NetMessageType.CG_Get_InvitationReward, (s, m) =>
            {
                int id = s.Read<CG_Get_InvitationReward_Msg>(m).invitationid;
                State st = s.Role.State<State>();
                InviteTemplateVO tier = s.Server.Tables.Rows<InviteTemplateVO>().FirstOrDefault(r => r.id == id);
                var reply = new GC_Get_InvitationReward_Msg { invitationid = id };
                if (tier == null || st.Invitees.Count < tier.inviteNum)
                    reply.feedback = NotReached;
                else if (st.ClaimedTiers.Contains(id))
                    reply.feedback = Claimed;
                else
                {
                    st.ClaimedTiers.Add(id);
                    Give(s, (tier.itemRewardType1, tier.itemRewardAmount1), (tier.itemRewardType2, tier.itemRewardAmount2), (tier.itemRewardType3, tier.itemRewardAmount3));
                }
                s.Send(NetMessageType.GC_Get_InvitationReward, reply);
            });
            server.On(NetMessageType.CG_Get_ActionCount, (s, m) =>
            {
                s.Read<CG_Get_ActionCount_Msg>(m);
                State st = s.Role.State<State>();
                s.Send(NetMessageType.GC_Get_ActionCount, new GC_Get_ActionCount_Msg
                {
                    yestodayactivecount = ActiveOn(st, s.Server.Today.AddDays(-1)),
                    todayactivecount = ActiveOn(st, s.Server.Today),
                    getactionstatus = st.ActionRewardDay == s.Server.Today ? 1 : 0,
                });
            });
            server.On(NetMessageType.CG_Get_ActionReward, (s, m) =>
            {
                s.Read<CG_Get_ActionReward_Msg>(m);
                State st = s.Role.State<State>();
                int active = ActiveOn(st, s.Server.Today.AddDays(-1));
                ActiveTemplateVO tier = s.Server.Tables.Rows<ActiveTemplateVO>().FirstOrDefault(r => r.activeNum1 <= active && active <= r.activeNum2);
                var reply = new GC_Get_ActionReward_Msg();
                if (tier == null)
                    reply.feedback = NotReached;
                else if (st.ActionRewardDay == s.Server.Today)
                    reply.feedback = Claimed;
                else
                {
                    st.ActionRewardDay = s.Server.Today;
                    Give(s, (tier.itemRewardType1, tier.itemRewardAmount1), (tier.itemRewardType2, tier.itemRewardAmount2), (tier.itemRewardType3, tier.itemRewardAmount3));
                }
                s.Send(NetMessageType.GC_Get_ActionReward, reply);
            });
            server.On(NetMessageType.CG_Share, (s, m) =>
            {
                int id = s.Read<CG_Share_Msg>(m).shareid;
                ShareTemplateVO row = s.Server.Tables.Rows<ShareTemplateVO>().FirstOrDefault(r => r.taskID == id);
                var reply = new GC_Share_Msg();
                if (row == null || StatusOf(s.Role, row) != (int)ShareStatu.SHARE)
                    reply.feedback = NotReached;
                else
                {
                    s.Role.State<State>().Shared.Add(id);
                    s.Send(NetMessageType.GC_Update_Share, new GC_Update_Share_Msg { share = new Share { shareid = id, status = StatusOf(s.Role, row) } });
                }
                s.Send(NetMessageType.GC_Share, reply);
            });
            server.On(NetMessageType.CG_Give_ShareReward, (s, m) =>
            {
                int id = s.Read<CG_Give_ShareReward_Msg>(m).shareid;
                ShareTemplateVO row = s.Server.Tables.Rows<ShareTemplateVO>().FirstOrDefault(r => r.taskID == id);
                var reply = new GC_Give_ShareReward_Msg();
                if (row == null || StatusOf(s.Role, row) != (int)ShareStatu.REWARD)
                    reply.feedback = row != null && StatusOf(s.Role, row) == (int)ShareStatu.GAIN ? Claimed : NotReached;
                else
                {
                    s.Role.State<State>().Rewarded.Add(id);
                    Give(s, (row.itemRewardType1, row.itemRewardAmount1), (row.itemRewardType2, row.itemRewardAmount2), (row.itemRewardType3, row.itemRewardAmount3));
                    s.Send(NetMessageType.GC_Update_Share, new GC_Update_Share_Msg { share = new Share { shareid = id, status = StatusOf(s.Role, row) } });
                }
                s.Send(NetMessageType.GC_Give_ShareReward, reply);
            });
        }

        /// <summary>A level-up past a share row's level pushes that row, now to share (GC_Update_Share status 1: the client prompts with ShareJumpPanel).</summary>
        public static void LevelReached(Role role, int before)
        {
            foreach (ShareTemplateVO row in role.Server.Tables.Rows<ShareTemplateVO>().Where(r => r.conditions == ConditionLevel && before < r.value && r.value <= role.Info.lv))
                role.Push(NetMessageType.GC_Update_Share, new GC_Update_Share_Msg { share = new Share { shareid = row.taskID, status = StatusOf(role, row) } });
        }

        private static GC_Get_Share_Msg MainInfo(Role role)
        {
            State st = role.State<State>();
            return new GC_Get_Share_Msg { invitationcount = st.Invitees.Count, invitationstatus = st.EnteredCode == null ? 0 : 1, invitationnum = CodeOf(role) };
        }

        private static int ActiveOn(State st, DateTime day) => st.Invitees.Count(r => r.State<State>().ActiveDays.Contains(day));

        private static int StatusOf(Role role, ShareTemplateVO row)
        {
            State st = role.State<State>();
            if (st.Rewarded.Contains(row.taskID))
                return (int)ShareStatu.GAIN;
            if (st.Shared.Contains(row.taskID))
                return (int)ShareStatu.REWARD;
            return row.conditions == ConditionLevel && role.Info.lv < row.value ? (int)ShareStatu.UNREACH : (int)ShareStatu.SHARE;
        }

        /// <summary>Gives the rows' currencies (EItemType: 1 gold, 2 diamonds), pushed with a reward notice.</summary>
        private static void Give(Session s, params (int kind, int count)[] rewards)
        {
            var given = new GC_Sys_Reward_Msg();
            foreach (var (kind, count) in rewards.Where(r => r.count > 0))
            {
                if (kind == (int)EItemType.Diamond)
                    s.Role.Res.diamond += count;
                else if (kind == (int)EItemType.Gold)
                    s.Role.Res.gold += count;
                else
                    continue;
                given.rewardList.Add(new RewardData { rewardKind = kind, rewardCount = count });
            }
            s.Role.PushRes();
            s.Send(NetMessageType.GC_Sys_Reward, given);
        }
    }
}

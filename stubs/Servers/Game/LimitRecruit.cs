// Stand-in for the game server's limited-time recruit event (the ActivityGCHandler replies of the
// event): the event in the activity list at login, its details (CG_Show_LimitRecruitDetail: the
// featured heroes, the score boxes, the rank rewards, the rank board of every role), the points
// that its recruits (PubFree rows of RecruitType 5 and 6, drawn by Recruit) give, pushed with the
// rank (GC_Update_LimitRecruitRank), the score boxes (CG_Get_ActivityReward), and the demo fight of
// a featured hero (CG_Activity_Pvp: a PvpBattle fight of that hero at the role's level against the
// lead hero of the weakest other role, GC_Grab_Result status 33 won / 34 lost, then GC_PVP_Battle,
// which the client replays and leaves back to the event). The event's settings are the server's, as
// an operator sets them: no client table holds them.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class LimitRecruit : Group
    {
        public const int ActivityId = 1901;
        /// <summary>ErrorTemplate codes: a box above the role's score, a box already opened.</summary>
        public const int ScoreTooLow = -19006, BoxOpened = -19007, NotFeatured = -19008;
        /// <summary>GC_Grab_Result statuses of a demo fight (PVPResultPanel's limited-recruit kind).</summary>
        public const int DemoWon = 33, DemoLost = 34;
        private const int RankLength = 10;

        /// <summary>The event's settings: featured heroes, days it runs, score boxes (id, score, rewards), rank rewards (ranks, rewards).</summary>
        public static readonly int[] FeaturedHeroes = { 90005, 90006 };
        public const int Days = 7;
        private static readonly (int id, int score, (int kind, int id, int count)[] rewards)[] Boxes =
        {
            (1, 100, new[] { ((int)EItemType.Gold, 0, 10000) }),
            (2, 300, new[] { ((int)EItemType.NormalItem, 1901, 5) }),
            (3, 600, new[] { ((int)EItemType.Hero, 90006, 1) }),
        };
        private static readonly (int min, int max, (int kind, int id, int count)[] rewards)[] RankRewards =
        {
            (1, 1, new[] { ((int)EItemType.Diamond, 0, 500) }),
            (2, 3, new[] { ((int)EItemType.Diamond, 0, 300) }),
            (4, 10, new[] { ((int)EItemType.Diamond, 0, 100) }),
        };

        public class State
        {
            public int Score;
            public List<int> OpenedBoxes = new List<int>();
        }

        public static State Of(Role role) => role.State<State>();

        private readonly long start = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        public override void Register(GameServer server)
        {
            server.AtLogin(s => s.Send(NetMessageType.GC_Show_Activity, new GC_Show_Activity_Msg
            {
                activityList = new List<ActivityList> { new ActivityList { operType = 1, activityId = ActivityId, modelType = (int)ActivtyTemplateType.Jump, activityType = (int)ActivityType.LIMIT_RECRUIT, type = (int)ActivityType.LIMIT_RECRUIT, activityName = "限时招募", activityNotice = "限时招募", activityPic = "0" } }
            }));
            server.On(NetMessageType.CG_Show_LimitRecruitDetail, (s, m) =>
            {
                s.Read<CG_Show_LimitRecruitDetail_Msg>(m);
                State state = Of(s.Role);
                GC_Show_LimitRecruitDetail_Msg reply = new GC_Show_LimitRecruitDetail_Msg
                {
                    activityId = ActivityId,
                    startTime = start,
                    endTime = start + Days * 86400000L,
                    rewardScoreIdList = new List<int>(state.OpenedBoxes),
                    heroId = FeaturedHeroes.ToList(),
                    limitRecruitRankRewardList = RankRewards.Select(r => new LimitRecruitRankRewardBean { minRank = r.min, maxRank = r.max, rewardList = Rewards(r.rewards) }).ToList(),
                    limitRecruitRankList = Rank(s.Server),
                    limitRecruitScoreRewardList = Boxes.Select(b => new LimitRecruitScoreRewardBean { scoreId = b.id, score = b.score, rewardList = Rewards(b.rewards) }).ToList(),
                    limitRecruitMyRankInfoBean = MyRank(s.Role),
                };
                s.Send(NetMessageType.GC_Show_LimitRecruitDetail, reply);
            });
            server.On(NetMessageType.CG_Activity_Pvp, (s, m) =>
            {
                var req = s.Read<CG_Activity_Pvp_Msg>(m);
                if (!FeaturedHeroes.Contains(req.heroId))
                {
                    s.Send(NetMessageType.GC_Grab_Result, new GC_Grab_Result_Msg { feedback = NotFeatured });
                    return;
                }
                Role role = s.Role;
                Others weakest = Others.Of(s.Server).Last();
                PvpSide enemy = Arena.SideOf(weakest);
                enemy.Heroes = enemy.Heroes.Take(1).ToList();
                HeroAttributeBean hero = new HeroAttributeBean { key = req.heroId, heroId = req.heroId, lv = role.Info.lv, traitLv = 1, finishFateIds = string.Empty };
                GC_PVP_Battle_Msg record = PvpBattle.Fight(s.Server, Arena.SideOf(role, new List<HeroAttributeBean> { hero }), enemy);
                s.Send(NetMessageType.GC_Grab_Result, new GC_Grab_Result_Msg { status = record.iswin == 1 ? DemoWon : DemoLost });
                s.Send(NetMessageType.GC_PVP_Battle, record);
            });
        }

        /// <summary>Opens a score box of the event (CG_Get_ActivityReward, which Activity hands on for this event).</summary>
        public static void OpenBox(Session s, CG_Get_ActivityReward_Msg req)
        {
            State state = Of(s.Role);
            var box = Boxes.FirstOrDefault(b => b.id == req.conditionId);
            GC_Get_ActivityReward_Msg reply = new GC_Get_ActivityReward_Msg();
            if (box.rewards == null || state.Score < box.score)
                reply.feedback = ScoreTooLow;
            else if (state.OpenedBoxes.Contains(box.id))
                reply.feedback = BoxOpened;
            else
            {
                state.OpenedBoxes.Add(box.id);
                foreach (var r in box.rewards)
                    Items.Give(s.Role, r.kind, r.id, r.count);
                s.Role.Push(NetMessageType.GC_Update_LimitRecruitGetScore, new GC_Update_LimitRecruitGetScore_Msg { scoreId = box.id });
            }
            s.Send(NetMessageType.GC_Get_ActivityReward, reply);
        }

        private static List<RewardData> Rewards((int kind, int id, int count)[] rewards)
            => rewards.Select(r => new RewardData { rewardKind = r.kind, rewardId = r.id, rewardCount = r.count }).ToList();

        /// <summary>The roles of the server with points, by points.</summary>
        private static List<Role> Ranked(GameServer server)
        {
            lock (server.Roles)
                return server.Roles.Values.Where(r => Of(r).Score > 0).OrderByDescending(r => Of(r).Score).ToList();
        }

        public static List<LimitRecruitRankBean> Rank(GameServer server)
            => Ranked(server).Take(RankLength).Select((r, i) => new LimitRecruitRankBean { rank = i + 1, roleName = r.Info.name, score = Of(r).Score }).ToList();

        /// <summary>The role's place (-1: not ranked) and points.</summary>
        public static LimitRecruitMyRankInfoBean MyRank(Role role)
        {
            int place = Ranked(role.Server).IndexOf(role);
            return new LimitRecruitMyRankInfoBean { rank = place < 0 ? -1 : place + 1, score = Of(role).Score };
        }

        /// <summary>Adds the points of a limited recruit and pushes the role's rank and the board.</summary>
        public static void AddScore(Role role, int points)
        {
            Of(role).Score += points;
            role.Push(NetMessageType.GC_Update_LimitRecruitRank, new GC_Update_LimitRecruitRank_Msg { limitRecruitRankRewardList = Rank(role.Server), limitRecruitMyRankInfoBean = MyRank(role) });
        }
    }
}

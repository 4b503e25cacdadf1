// Stand-in for the game server's recruit (RecruitGCHandler): the recruit list with its free-draw
// timers and the next draw of each cycle (CG_Show_Recruit), and single or ten-pull recruits
// (CG_Hero_Recruit) that take the free draw, the items or the diamonds of the PubFree row and draw
// heroes by the weights (odds) of the box rows that the Recruitycle row of each draw names (a hero the
// role holds comes as its fragments: Heroes.Gain), the list pushed after; a role of the constant row's goal level that has not got its goal hero is told so first (GC_Hero_Recruit_Specially).
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Recruit : Group
    {
        /// <summary>ErrorTemplate codes of the refusals.</summary>
        public const int NoDiamond = -19001, NoItem = -19002, NotFreeYet = -19003;

        public class State
        {
            /// <summary>Draws made per cycle type (Recruitycle.recruitType).</summary>
            public Dictionary<int, int> Draws = new Dictionary<int, int>();
            /// <summary>When each recruit's free draw is back (unix ms).</summary>
            public Dictionary<int, long> FreeAt = new Dictionary<int, long>();
        }

        public static State Of(Role role) => role.State<State>();

        private static readonly Random Dice = new Random();

        public override void Register(GameServer server)
        {
            // The list goes out at login too: the red point of a free draw and the limited recruit's buttons read it.
            server.AtLogin(s => s.Send(NetMessageType.GC_Show_Recruit, Show(s.Role)));
            server.On(NetMessageType.CG_Show_Recruit, (s, m) =>
            {
                s.Read<CG_Show_Recruit_Msg>(m);
                s.Send(NetMessageType.GC_Show_Recruit, Show(s.Role));
            });
            server.On(NetMessageType.CG_Hero_Recruit, (s, m) =>
            {
                CG_Hero_Recruit_Msg req = s.Read<CG_Hero_Recruit_Msg>(m);
                GC_Hero_Recruit_Msg reply = new GC_Hero_Recruit_Msg();
                PubFreeTemplateVO row = s.Server.Tables.Rows<PubFreeTemplateVO>().FirstOrDefault(r => r.ID == req.recruitId);
                reply.feedback = row == null ? NoItem : Pay(s.Role, row, req.isFree == 1);
                if (reply.feedback == 0)
                {
                    reply.recruitHeroList = Draw(s.Role, CycleType(row.recruitType), IsTen(row.recruitType) ? 10 : 1);
                    s.Role.PushRes();
                    // A limited recruit's row gives the event's points (rewardItemNum).
                    if (CycleType(row.recruitType) == 3)
                        LimitRecruit.AddScore(s.Role, row.rewardItemNum);
                    constantTemplateVO goal = s.Server.Tables.Rows<constantTemplateVO>().First(r => r.id == 1);
                    if (goal.goalHero != 0 && s.Role.Info.lv >= goal.goalHeroLevel && Heroes.Of(s.Role).List.All(h => h.heroId != goal.goalHero))
                        s.Send(NetMessageType.GC_Hero_Recruit_Specially, new GC_Hero_Recruit_Specially_Msg());
                    // The free timers changed: the recruit panels' buttons read them.
                    s.Role.Push(NetMessageType.GC_Show_Recruit, Show(s.Role));
                }
                s.Send(NetMessageType.GC_Hero_Recruit, reply);
            });
        }

        /// <summary>RecruitType: 3, 4 and 6 are ten-pulls.</summary>
        public static bool IsTen(int recruitType) => recruitType == 3 || recruitType == 4 || recruitType == 6;

        /// <summary>The cycle (and preview) type of a RecruitType: 1 items, 2 diamonds, 3 the limited recruit.</summary>
        public static int CycleType(int recruitType) => recruitType == 1 || recruitType == 4 ? 1 : recruitType == 2 || recruitType == 3 ? 2 : 3;

        public static GC_Show_Recruit_Msg Show(Role role)
        {
            State state = Of(role);
            long now = role.Server.NowMs;
            GC_Show_Recruit_Msg msg = new GC_Show_Recruit_Msg { pubGeneralCount = Count(role, 1), pubSpecialCount = Count(role, 2) };
            foreach (PubFreeTemplateVO row in role.Server.Tables.Rows<PubFreeTemplateVO>().OrderBy(r => r.ID))
            {
                long freeAt = state.FreeAt.TryGetValue(row.ID, out long at) ? at : 0;
                RecruitycleTemplateVO next = NextCycle(role, CycleType(row.recruitType));
                msg.recruitList.Add(new RecruitInfo { recruitId = row.ID, recruitInfoId = next == null ? 0 : next.ID, freeCdTime = Math.Max(0, freeAt - now) });
            }
            return msg;
        }

        private static int Count(Role role, int cycleType) => Of(role).Draws.TryGetValue(cycleType, out int n) ? n : 0;

        /// <summary>
        /// Takes what the recruit costs: the free draw when asked for (refused while it cools down),
        /// else the row's items when the role holds enough, else its diamonds. 0 when paid.
        /// </summary>
        public static int Pay(Role role, PubFreeTemplateVO row, bool free)
        {
            State state = Of(role);
            long now = role.Server.NowMs;
            if (free)
            {
                if (row.freeCD <= 0 || (state.FreeAt.TryGetValue(row.ID, out long at) && at > now))
                    return NotFreeYet;
                state.FreeAt[row.ID] = now + row.freeCD * 1000L;
                return 0;
            }
            if (row.itmeType == 8 && Bag.CountOf(role, row.itmeID) >= row.itmeNum)
                return Bag.TakeItem(role, row.itmeID, row.itmeNum) ? 0 : NoItem;
            if (row.useDiamond <= 0)
                return NoItem;
            return role.PayDiamond(row.useDiamond) ? 0 : NoDiamond;
        }

        /// <summary>The cycle row of the next draw of that type: the one whose Num is the draw's place in the cycle.</summary>
        public static RecruitycleTemplateVO NextCycle(Role role, int cycleType)
        {
            List<RecruitycleTemplateVO> rows = role.Server.Tables.Rows<RecruitycleTemplateVO>().Where(r => r.recruitType == cycleType).OrderBy(r => r.Num).ToList();
            if (rows.Count == 0)
                return null;
            int made = Count(role, cycleType);
            // Rows without isCycle are the first draws only; the cycle repeats the rows with it.
            List<RecruitycleTemplateVO> cycle = rows.Where(r => r.isCycle == 1).ToList();
            RecruitycleTemplateVO first = rows.FirstOrDefault(r => r.isCycle == 0 && r.Num == made + 1);
            if (first != null || cycle.Count == 0)
                return first ?? rows.Last();
            int done = rows.Count(r => r.isCycle == 0);
            return cycle[(made - done) % cycle.Count];
        }

        /// <summary>Draws n heroes, each from the box of its cycle row by the box rows' odds, and adds them to the role.</summary>
        public static List<RecruitHeroInfo> Draw(Role role, int cycleType, int n)
        {
            List<RecruitHeroInfo> drawn = new List<RecruitHeroInfo>();
            for (int i = 0; i < n; i++)
            {
                RecruitycleTemplateVO cycle = NextCycle(role, cycleType);
                Of(role).Draws[cycleType] = Count(role, cycleType) + 1;
                int heroId = DrawFromBox(role, cycle == null ? 0 : cycle.boxID);
                if (heroId == 0)
                    continue;
                (int fragmentId, int count) = Heroes.Gain(role, heroId);
                drawn.Add(fragmentId == 0 ? new RecruitHeroInfo { isFragment = 0, heroId = heroId, count = 1 } : new RecruitHeroInfo { isFragment = 1, heroId = fragmentId, count = count });
            }
            return drawn;
        }

        public static int DrawFromBox(Role role, int boxId)
        {
            List<BoxTemplateVO> box = role.Server.Tables.Rows<BoxTemplateVO>().Where(r => r.boxID == boxId).ToList();
            int roll = Dice.Next(Math.Max(1, box.Sum(r => r.odds)));
            foreach (BoxTemplateVO row in box)
            {
                if (roll < row.odds)
                    return row.heroID;
                roll -= row.odds;
            }
            return 0;
        }
    }
}

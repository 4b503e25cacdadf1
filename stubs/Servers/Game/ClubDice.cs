// Stand-in for the game server's club dice (the client's ClubDiceGCHandler group): a member's rolls of
// the day, the five dice drawn by the server (imageCount = hero faces), rerolls of the other dice (the
// constant row's free ones a day, which the client learns on entering and at a reroll only, then
// diamonds by the ClubDodHeroChange rows, counted from each roll), banking the ClubDodHero row's
// rewards of the hero faces (the second, club contribution, the dice shop's currency); the club and member
// lists of the hero faces banked and the club's best banker. The client never sends
// CG_Club_Enter_Dice: the state goes out with the rank list the panel asks for on opening.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class ClubDice : Group
    {
        /// <summary>Refusals, ErrorTemplate codes the client shows.</summary>
        public const int NoRolls = -5601, TooFewDiamonds = -5602, NotRolled = -5603;

        /// <summary>Dice in a roll, rolls a day (no row holds them), and each die a hero face one time in six.</summary>
        public const int Dice = 5, RollsADay = 3;

        public class State
        {
            public DateTime Day;
            public int Rolls, Status, Faces, Free, Paid, Banked;
        }

        private static readonly Random random = new Random();

        private static State Of(Role role)
        {
            State st = role.State<State>();
            if (st.Day != role.Server.Today)
            {
                st.Day = role.Server.Today;
                st.Rolls = RollsADay;
                st.Free = role.Server.Tables.Rows<constantTemplateVO>().First().godherochangetime;
                if (st.Status == 0) st.Faces = 0;
            }
            return st;
        }

        /// <summary>Hero faces among the dice that are not hero faces yet, one in six each.</summary>
        private static int Draw(int dice) => Enumerable.Range(0, dice).Count(_ => random.Next(6) == 0);

        private static void Enter(Session s)
        {
            State st = Of(s.Role);
            s.Role.Push(NetMessageType.GC_Club_Enter_Dice, new GC_Club_Enter_Dice_Msg
            {
                gameStatus = st.Status, gameTimes = st.Rolls, changeShakeTimes = st.Free, payChangeShakeTimes = st.Paid, imageCount = st.Faces,
            });
        }

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Club_Dice_Rank, (s, m) =>
            {
                Enter(s);
                // The role's club's best banker of hero faces (ClubShakeDiceDataCenter keeps it).
                var best = (Club.ClubOf(s.Role)?.Members ?? new List<Club.Member>()).Select(x => (x, n: s.Server.RoleByKey(x.Uid)?.State<State>().Banked ?? 0))
                    .OrderByDescending(t => t.n).FirstOrDefault();
                if (best.n > 0)
                    s.Send(NetMessageType.GC_Club_Dice_Best, new GC_Club_Dice_Best_Msg { roleName = best.x.Name, imageCount = best.n });
                var reply = new GC_Club_Dice_Rank_Msg();
                int rank = 0;
                foreach (var c in Club.Of(s.Server).Select(c => (c, n: c.Members.Sum(x => s.Server.RoleByKey(x.Uid)?.State<State>().Banked ?? 0)))
                             .OrderByDescending(t => t.n))
                    reply.clubDiceRankList.Add(new ClubDiceRankBean
                    {
                        rank = ++rank, clubId = c.c.Id, clubName = c.c.Name, clubLevel = c.c.Lv, clubImageCount = c.n,
                        leadName = c.c.Members.FirstOrDefault()?.Name ?? string.Empty, memberNum = c.c.Members.Count,
                    });
                s.Send(NetMessageType.GC_Club_Dice_Rank, reply);
            });
            server.On(NetMessageType.CG_Club_Show_Image, (s, m) =>
            {
                var req = s.Read<CG_Club_Show_Image_Msg>(m);
                var reply = new GC_Club_Show_Image_Msg();
                int rank = 0;
                foreach (var x in (Club.Get(s.Server, req.clubId)?.Members ?? new List<Club.Member>())
                             .Select(x => (x, n: s.Server.RoleByKey(x.Uid)?.State<State>().Banked ?? 0)).OrderByDescending(t => t.n))
                    reply.clubDiceRoleList.Add(new ClubDiceRoleBean
                    {
                        roleKey = x.x.Uid, rank = ++rank, roleName = x.x.Name, roleLevel = x.x.SeenBy(s.Role).Lv, roleVip = x.x.Vip, image = x.x.Image, roleImageCount = x.n,
                    });
                s.Send(NetMessageType.GC_Club_Show_Image, reply);
            });
            server.On(NetMessageType.CG_Club_Start_Dice, (s, m) =>
            {
                State st = Of(s.Role);
                if (st.Rolls <= 0 || st.Status == 1)
                {
                    s.Send(NetMessageType.GC_Club_Start_Dice, new GC_Club_Start_Dice_Msg { feedback = NoRolls, gameStatus = st.Status, gameTimes = st.Rolls, imageCount = st.Faces });
                    return;
                }
                st.Rolls--;
                st.Status = 1;
                st.Faces = Draw(Dice);
                st.Paid = 0;
                s.Send(NetMessageType.GC_Club_Start_Dice, new GC_Club_Start_Dice_Msg { gameStatus = st.Status, gameTimes = st.Rolls, imageCount = st.Faces });
            });
            server.On(NetMessageType.CG_Club_Change_Dice, (s, m) =>
            {
                var req = s.Read<CG_Club_Change_Dice_Msg>(m);
                State st = Of(s.Role);
                int refusal = st.Status != 1 || st.Faces >= Dice ? NotRolled : 0;
                if (refusal == 0 && req.isFree == 1)
                {
                    if (st.Free <= 0) refusal = NoRolls; else st.Free--;
                }
                else if (refusal == 0)
                {
                    var rows = s.Server.Tables.Rows<ClubDodHeroChangeTemplateVO>();
                    var row = rows.FirstOrDefault(r => r.num == st.Paid + 1) ?? rows.OrderBy(r => r.num).LastOrDefault();
                    if (row == null || !s.Role.PayDiamond(row.cost)) refusal = TooFewDiamonds; else { st.Paid++; s.Role.PushRes(); }
                }
                if (refusal == 0) st.Faces += Draw(Dice - st.Faces);
                s.Send(NetMessageType.GC_Club_Change_Dice, new GC_Club_Change_Dice_Msg { feedback = refusal, changeShakeTimes = st.Free, payChangeShakeTimes = st.Paid, imageCount = st.Faces });
            });
            server.On(NetMessageType.CG_Club_Accounts_Dice, (s, m) =>
            {
                State st = Of(s.Role);
                if (st.Status != 1)
                {
                    s.Send(NetMessageType.GC_Club_Accounts_Dice, new GC_Club_Accounts_Dice_Msg { feedback = NotRolled, imageCount = st.Faces });
                    return;
                }
                var row = s.Server.Tables.Rows<ClubDodHeroTemplateVO>().FirstOrDefault(r => r.numid == st.Faces + 1);
                if (row != null)
                {
                    if (row.rewardNum1 > 0) Items.Give(s.Role, row.rewardType1, row.rewardID1, row.rewardNum1);
                    if (row.rewardNum2 > 0) Items.Give(s.Role, row.rewardType2, row.rewardID2, row.rewardNum2);
                    if (row.rewardNum3 > 0) Items.Give(s.Role, row.rewardType3, row.rewardID3, row.rewardNum3);
                }
                st.Banked += st.Faces;
                st.Status = 0;
                st.Paid = 0;
                st.Faces = 0;
                s.Send(NetMessageType.GC_Club_Accounts_Dice, new GC_Club_Accounts_Dice_Msg { gameStatus = st.Status, imageCount = st.Faces });
            });
        }
    }
}

// Stand-in for the game server's month cards (the client's MonthCardGCHandler group): the role's
// cards at login and at the server's day change (GC_Show_MonthCard_Info), a paid card pack adding
// 30 days (Charge credits it), and the card's daily diamonds (the Charge row's monthCardDailyGet)
// claimed once a day (CG_Get_MonthCard), refused a second time that day.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class MonthCard : Group
    {
        /// <summary>Refused claim: no days left, or claimed today.</summary>
        public const int ClaimedToday = -12001;

        /// <summary>The role's cards by the pack's statusID: days left and the day last claimed.</summary>
        public class Cards
        {
            public Dictionary<int, (int LeftDays, DateTime Claimed)> List = new Dictionary<int, (int, DateTime)>();
        }

        /// <summary>The card as the client reads it (EmMonthCardStatus: 0 not bought, 1 to claim, 2 claimed).</summary>
        private static MonthCardInfo Info(int id, (int LeftDays, DateTime Claimed) card, DateTime today)
        {
            int status = card.LeftDays <= 0 ? 0 : card.Claimed == today ? 2 : 1;
            return new MonthCardInfo { rechargeId = id, status = status, leftDays = card.LeftDays };
        }

        /// <summary>A paid card pack: 30 more days.</summary>
        public static void Buy(Role role, ChargeTemplateVO pack)
        {
            Cards cards = role.State<Cards>();
            cards.List.TryGetValue(pack.statusID, out var card);
            cards.List[pack.statusID] = card = (Math.Max(card.LeftDays, 0) + 30, card.Claimed);
            role.Push(NetMessageType.GC_Update_MonthCard_Info, new GC_Update_MonthCard_Info_Msg { monthCardList = Info(pack.statusID, card, role.Server.Today) });
        }

        public override void Register(GameServer server)
        {
            Action<Session> show = s => s.Send(NetMessageType.GC_Show_MonthCard_Info, new GC_Show_MonthCard_Info_Msg { monthCardList = s.Role.State<Cards>().List.Select(c => Info(c.Key, c.Value, s.Server.Today)).ToList() });
            server.AtLogin(show);
            server.AtDayChange(show);
            server.On(NetMessageType.CG_Get_MonthCard, (s, m) =>
            {
                var req = s.Read<CG_Get_MonthCard_Msg>(m);
                ChargeTemplateVO pack = s.Server.Tables.Rows<ChargeTemplateVO>().FirstOrDefault(r => r.ID == req.rechargeId && r.isMonthCard > 0);
                Cards cards = s.Role.State<Cards>();
                if (pack == null || !cards.List.TryGetValue(pack.statusID, out var card) || Info(pack.statusID, card, s.Server.Today).status != 1)
                {
                    s.Send(NetMessageType.GC_Update_MonthCard_Info, new GC_Update_MonthCard_Info_Msg { feedback = ClaimedToday, monthCardList = pack != null && cards.List.TryGetValue(pack.statusID, out card) ? Info(pack.statusID, card, s.Server.Today) : new MonthCardInfo { rechargeId = req.rechargeId } });
                    return;
                }
                cards.List[pack.statusID] = card = (card.LeftDays - 1, s.Server.Today);
                s.Role.Res.diamond += pack.monthCardDailyGet;
                s.Role.PushRes();
                s.Send(NetMessageType.GC_Update_MonthCard_Info, new GC_Update_MonthCard_Info_Msg { monthCardList = Info(pack.statusID, card, s.Server.Today) });
            });
        }
    }
}

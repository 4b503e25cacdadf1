// Stand-in for the game server: the table-driven shops (MallGCHandler). The goods are the PvPshop
// rows; the role's bought count of each goes to the client at login (GC_Show_Mall_List) and again
// at the server's day change (with the heartbeat's time), and a buy
// (CG_Buy_Mall) is priced as the rows say, paid in the row's currency, counted against the row's
// limit for the role's VIP level (a daily row's a server day, a weekly row's a server week) and given
// into the role.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Mall : Group
    {
        /// <summary>Refusals, as the ErrorTemplate rows show them.</summary>
        public const int LimitReached = -1301, TooLittleCurrency = -1302, NoSuchGoods = -1303;

        public class State
        {
            public Dictionary<int, int> Bought = new Dictionary<int, int>();
            /// <summary>The server day and week whose buys the daily (model 3) and weekly (model 4) rows' counts hold.</summary>
            public DateTime Day, Week;
        }

        public const int DailyModel = 3, WeeklyModel = 4;

        public override void Register(GameServer server)
        {
            server.AtLogin(SendList);
            server.AtDayChange(SendList);
            server.On(NetMessageType.CG_Buy_Mall, (s, m) =>
            {
                CG_Buy_Mall_Msg req = s.Read<CG_Buy_Mall_Msg>(m);
                PvPshopTemplateVO row = s.Server.Tables.Rows<PvPshopTemplateVO>().FirstOrDefault(r => r.ID == req.shopId && r.shopType == req.mallType);
                int code = row == null || req.count <= 0 ? NoSuchGoods : Buy(s.Role, row, req.count);
                s.Send(NetMessageType.GC_Buy_Mall, new GC_Buy_Mall_Msg { feedback = code, mallInfo = row == null ? new MallInfo() : Info(s.Role, row) });
            });
        }

        private static void SendList(Session s) => s.Send(NetMessageType.GC_Show_Mall_List, new GC_Show_Mall_List_Msg
        {
            mallInfoList = s.Server.Tables.Rows<PvPshopTemplateVO>().Select(row => Info(s.Role, row)).ToList()
        });

        private static int Bought(Role role, int shopId) => StateOf(role).Bought.TryGetValue(shopId, out int n) ? n : 0;

        /// <summary>The role's buys, the daily rows' gone at the server's day change and the weekly rows' at its week's.</summary>
        private static State StateOf(Role role)
        {
            State state = role.State<State>();
            GameServer server = role.Server;
            foreach (PvPshopTemplateVO row in server.Tables.Rows<PvPshopTemplateVO>())
                if ((row.shopModel == DailyModel && state.Day != server.Today) || (row.shopModel == WeeklyModel && state.Week != server.Week))
                    state.Bought.Remove(row.ID);
            state.Day = server.Today;
            state.Week = server.Week;
            return state;
        }

        private static MallInfo Info(Role role, PvPshopTemplateVO row)
        {
            int bought = Bought(role, row.ID);
            return new MallInfo
            {
                shopId = row.ID, mallType = row.shopType, buyCount = bought, incrementBuyCount = bought,
                isHotSale = row.isHot, isDiscount = row.discount > 0 ? 1 : 0, discount = row.discount
            };
        }

        /// <summary>The row's buy limit at a VIP level (v1..v15 above 0), or -1 for a row without one.</summary>
        public static int Limit(PvPshopTemplateVO row, int vipLv)
        {
            if (row.shopModel == 1)
                return -1;
            return vipLv <= 0 ? row.purchaseQuantity : (int)typeof(PvPshopTemplateVO).GetField("v" + vipLv).GetValue(row);
        }

        /// <summary>The price of count more, each unit at its place in the run of increasing rows, the discount (per 10000) on the whole.</summary>
        public static int Price(PvPshopTemplateVO row, int bought, int count)
        {
            int price = 0;
            for (int i = 0; i < count; i++)
                price += row.isIncreasing == 1 ? row.price + (bought + i) / row.increasingParameter * row.increasingPrice : row.price;
            return row.discount > 0 ? price * row.discount / 10000 : price;
        }

        /// <summary>Pays and gives, or refuses: the success code or the refusal's.</summary>
        private static int Buy(Role role, PvPshopTemplateVO row, int count)
        {
            int bought = Bought(role, row.ID);
            int limit = Limit(row, role.Info.vipLv);
            if (limit >= 0 && bought + count > limit)
                return LimitReached;
            if (!Items.Take(role, row.coinType, 0, Price(row, bought, count)))
                return TooLittleCurrency;
            StateOf(role).Bought[row.ID] = bought + count;
            Items.Give(role, row.itmeType, row.itmeID, (long)row.theNumber * count);
            return Session.Success;
        }
    }
}

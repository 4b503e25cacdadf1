// Stand-in for the game server: the mystery shop (MysteryShopGCHandler). The role's six offers are
// drawn by weight from the MysticalShop rows of its level, each bought once; a refresh draws them
// anew, free while the free refreshes that the role's VipPrivilege row gives last (one comes back
// each freeCD of setting row 1), else for the setting's refresh token, else for its diamonds, at
// most the VIP row's paid refreshes a server day.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class MysteryShop : Group
    {
        public const int Offers = 6;
        /// <summary>Refusals, as the ErrorTemplate rows show them.</summary>
        public const int NoRefreshLeft = -1305;

        public class State
        {
            public List<MysteryShopInfo> Offers = new List<MysteryShopInfo>();
            public int FreeRefreshes = -1, PaidRefreshes;
            /// <summary>The server day whose paid refreshes PaidRefreshes counts.</summary>
            public DateTime Day;
            /// <summary>When the next free refresh comes back (while fewer than the setting's are left).</summary>
            public DateTime FreeBack;
        }

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Show_MysteryShop, (s, m) =>
            {
                s.Read<CG_Show_MysteryShop_Msg>(m);
                State state = StateOf(s);
                if (state.Offers.Count == 0)
                    Draw(s, state);
                Show(s, state);
            });
            server.On(NetMessageType.CG_Refresh_MysteryShop, (s, m) =>
            {
                s.Read<CG_Refresh_MysteryShop_Msg>(m);
                State state = StateOf(s);
                MysticalShopSettingTemplateVO setting = Setting(s);
                if (state.FreeRefreshes > 0)
                {
                    if (state.FreeRefreshes-- == Vip(s).mysticalShopFree)
                        state.FreeBack = s.Server.Now.AddMilliseconds(setting.freeCD);
                }
                else if (!Items.Take(s.Role, setting.itemType, setting.itemID, setting.itemNum))
                {
                    if (state.PaidRefreshes <= 0 || !Items.Take(s.Role, (int)EItemType.Diamond, 0, setting.goldConsumption))
                    {
                        s.Send(NetMessageType.GC_Show_MysteryShop, new GC_Show_MysteryShop_Msg { feedback = NoRefreshLeft });
                        return;
                    }
                    state.PaidRefreshes--;
                }
                Draw(s, state);
                Show(s, state);
            });
            server.On(NetMessageType.CG_Buy_MysteryShop, (s, m) =>
            {
                CG_Buy_MysteryShop_Msg req = s.Read<CG_Buy_MysteryShop_Msg>(m);
                MysteryShopInfo offer = StateOf(s).Offers.FirstOrDefault(o => o.shopId == req.shopId && o.isBuy == 0);
                MysticalShopTemplateVO row = s.Server.Tables.Rows<MysticalShopTemplateVO>().FirstOrDefault(r => r.ID == req.shopId);
                int code = Session.Success;
                if (offer == null || row == null)
                    code = SpecialPriceShop.SoldOut;
                else if (!Items.Take(s.Role, row.coinType, 0, row.price))
                    code = Mall.TooLittleCurrency;
                else
                {
                    offer.isBuy = 1;
                    Items.Give(s.Role, row.itemType, row.itemID, row.itemNum);
                }
                s.Send(NetMessageType.GC_Buy_MysteryShop, new GC_Buy_MysteryShop_Msg { feedback = code, shopid = req.shopId });
            });
        }

        private static MysticalShopSettingTemplateVO Setting(Session s) => s.Server.Tables.Rows<MysticalShopSettingTemplateVO>().First(r => r.ID == 1);

        /// <summary>The role's VipPrivilege row (its id is the VIP level plus one, as the client looks it up).</summary>
        private static VipPrivilegeTemplateVO Vip(Session s) => s.Server.Tables.Rows<VipPrivilegeTemplateVO>().First(r => r.ID == s.Role.Info.vipLv + 1);

        /// <summary>The role's shop state, with the free refreshes that came back since.</summary>
        private static State StateOf(Session s)
        {
            State state = s.Role.State<State>();
            VipPrivilegeTemplateVO vip = Vip(s);
            if (state.FreeRefreshes < 0)
                state.FreeRefreshes = vip.mysticalShopFree;
            if (state.Day != s.Server.Today)
            {
                state.Day = s.Server.Today;
                state.PaidRefreshes = vip.mysticalShop;
            }
            while (state.FreeRefreshes < vip.mysticalShopFree && s.Server.Now >= state.FreeBack)
            {
                state.FreeRefreshes++;
                state.FreeBack = state.FreeBack.AddMilliseconds(Setting(s).freeCD);
            }
            return state;
        }

        /// <summary>Six offers by the rows' weights, among the rows of the role's level.</summary>
        private static void Draw(Session s, State state)
        {
            int lv = s.Role.Info.lv;
            List<MysticalShopTemplateVO> pool = s.Server.Tables.Rows<MysticalShopTemplateVO>().Where(r => r.lvmin <= lv && lv <= r.lvmax).ToList();
            state.Offers.Clear();
            while (state.Offers.Count < Offers && pool.Count > 0)
            {
                int roll = Random.Shared.Next(pool.Sum(r => r.weight));
                MysticalShopTemplateVO row = pool.FirstOrDefault(r => (roll -= r.weight) < 0) ?? pool[pool.Count - 1];
                pool.Remove(row);
                state.Offers.Add(new MysteryShopInfo { shopId = row.ID });
            }
        }

        private static void Show(Session s, State state)
        {
            bool waiting = state.FreeRefreshes < Vip(s).mysticalShopFree;
            s.Send(NetMessageType.GC_Show_MysteryShop, new GC_Show_MysteryShop_Msg
            {
                refreshTimes = state.PaidRefreshes, freeRefreshTimes = state.FreeRefreshes,
                freecdTime = waiting ? (long)(state.FreeBack - s.Server.Now).TotalMilliseconds : 0
            });
            s.Send(NetMessageType.GC_MysteryShop_List, new GC_MysteryShop_List_Msg { MysteryShopInfoList = state.Offers });
        }
    }
}

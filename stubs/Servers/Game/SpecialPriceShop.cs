// Stand-in for the game server: the special-price shop (SpecialPriceShopGCHandler), the role's own
// and its club's. Each holds offers drawn by weight from the OnSaleShop rows of its shop type, each
// bought once while its stock lasts; the offers are drawn anew once the refresh period has passed.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class SpecialPriceShop : Group
    {
        /// <summary>How many offers a shop holds, and how long they stand (the client asks again when its countdown ends).</summary>
        public const int Offers = 4;
        public static readonly TimeSpan RefreshPeriod = TimeSpan.FromHours(2);
        /// <summary>Refusals, as the ErrorTemplate rows show them.</summary>
        public const int SoldOut = -1304;

        public class Shop
        {
            public List<SpecialPriceShopInfo> Offers = new List<SpecialPriceShopInfo>();
            public DateTime Refresh;
        }

        public class State
        {
            public Dictionary<int, Shop> Shops = new Dictionary<int, Shop>();
        }

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Show_SpecialPriceShop, (s, m) => Show(s, s.Read<CG_Show_SpecialPriceShop_Msg>(m).shopType));
            server.On(NetMessageType.CG_Refresh_SpecialPriceShop, (s, m) => Show(s, s.Read<CG_Refresh_SpecialPriceShop_Msg>(m).shopType));
            server.On(NetMessageType.CG_Buy_SpecialPriceShop, (s, m) =>
            {
                CG_Buy_SpecialPriceShop_Msg req = s.Read<CG_Buy_SpecialPriceShop_Msg>(m);
                int type = req.shopType == (int)EMPallamShopType.SpecialPriceShop ? SpecialPriceShopGCHandler.NormalSpecialShop : SpecialPriceShopGCHandler.ClubSpecialShop;
                SpecialPriceShopInfo offer = ShopOf(s, type).Offers.FirstOrDefault(o => o.shopId == req.shopId);
                OnSaleShopTemplateVO row = s.Server.Tables.Rows<OnSaleShopTemplateVO>().FirstOrDefault(r => r.ID == req.shopId);
                int code = Session.Success;
                if (offer == null || row == null || offer.isBuy > 0 || offer.count <= 0)
                    code = SoldOut;
                else if (!Items.Take(s.Role, row.coinType, 0, row.price))
                    code = Mall.TooLittleCurrency;
                else
                {
                    offer.isBuy = 1;
                    offer.count--;
                    Items.Give(s.Role, row.itemType, row.itemID, row.theNumber);
                }
                s.Send(NetMessageType.GC_Buy_SpecialPriceShop, new GC_Buy_SpecialPriceShop_Msg { feedback = code, shopType = type, specialPriceShopInfo = offer ?? new SpecialPriceShopInfo() });
            });
        }

        /// <summary>The shop of that type (1 the role's, 2 the club's), its offers drawn when their period is over.</summary>
        private static Shop ShopOf(Session s, int type)
        {
            State state = s.Role.State<State>();
            if (!state.Shops.TryGetValue(type, out Shop shop))
                state.Shops[type] = shop = new Shop();
            if (s.Server.Now >= shop.Refresh)
            {
                int rowType = type == SpecialPriceShopGCHandler.NormalSpecialShop ? (int)EMPallamShopType.SpecialPriceShop : (int)EMPallamShopType.ClubShop;
                List<OnSaleShopTemplateVO> pool = s.Server.Tables.Rows<OnSaleShopTemplateVO>().Where(r => r.shopType == rowType).ToList();
                shop.Offers.Clear();
                while (shop.Offers.Count < Offers && pool.Count > 0)
                {
                    OnSaleShopTemplateVO row = Draw(pool);
                    pool.Remove(row);
                    shop.Offers.Add(new SpecialPriceShopInfo { shopId = row.ID, count = row.stock });
                }
                shop.Refresh = s.Server.Now + RefreshPeriod;
            }
            return shop;
        }

        /// <summary>One row, drawn by the rows' weights.</summary>
        private static OnSaleShopTemplateVO Draw(List<OnSaleShopTemplateVO> pool)
        {
            int roll = Random.Shared.Next(pool.Sum(r => r.weight));
            foreach (OnSaleShopTemplateVO row in pool)
                if ((roll -= row.weight) < 0)
                    return row;
            return pool[pool.Count - 1];
        }

        /// <summary>The shop's offers and the time to their refresh; a refresh before then gets the same offers.</summary>
        private static void Show(Session s, int type)
        {
            Shop shop = ShopOf(s, type);
            s.Send(NetMessageType.GC_Show_SpecialPriceShop, new GC_Show_SpecialPriceShop_Msg
            {
                shopType = type, specialPriceShopInfoList = shop.Offers,
                reFreshcdTime = (long)(shop.Refresh - s.Server.Now).TotalMilliseconds
            });
        }
    }
}

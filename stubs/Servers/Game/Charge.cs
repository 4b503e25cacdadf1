// Stand-in for the game server's recharge answers (the client's ChargeGCHandler group): the recharge
// buttons' CG_Open_Charge / CG_Charge_Info, the first recharge and the packs bought once (at login and
// CG_Open_First_Charge), the first-recharge gift (CG_Charge_First_Draw), and the order checks
// (CG_Check_Charge_Status) that credit a paid order's pack: its diamonds, first or repeat bonus, VIP
// score (the pack's diamonds) and level by the Vip rows, a month card; and the day's flash sale (the
// first SaleList row the role's level and VIP reach: GC_Get_SeckillCharge at login, open until the end
// of the day, completed by a paid pack of its chargeID, its items once then, CG_Get_SeckillReward). No order is ever paid by the
// game's own pay path (the billing stand-ins answer unpaid); only a test's own call to Pay marks one paid.
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Charge : Group
    {
        /// <summary>Refused first-recharge gift (no first payment yet, or already taken).</summary>
        public const int NoFirstCharge = -10602;

        /// <summary>The role's first recharge (emFirstCharge: 0 none, 1 charged, 2 reward taken).</summary>
        public class FirstCharge
        {
            public int Status;
        }

        /// <summary>The role's orders (number: pack id, paid, credited) and the packs bought once.</summary>
        public class Orders
        {
            public long Next = 100001;
            public Dictionary<long, (int Pack, bool Paid, bool Credited)> List = new Dictionary<long, (int, bool, bool)>();
            public HashSet<int> Bought = new HashSet<int>();
        }

        /// <summary>Refused flash-sale reward: its pack not paid, or the reward taken.</summary>
        public const int SaleNotPaid = -10613;

        /// <summary>The role's flash sale (UIBestSellPanel: 1 open, 2 pack paid, 3 reward taken).</summary>
        public class Sale
        {
            public int Status = 1;
        }

        private static SaleList SaleOf(Role role) => role.Server.Tables.Rows<SaleList>().FirstOrDefault(r => r.lvID <= role.Info.lv && r.vipID <= role.Info.vipLv);

        private static GC_Get_SeckillCharge_Msg SaleMsg(Role role)
        {
            SaleList sale = SaleOf(role);
            return new GC_Get_SeckillCharge_Msg { seckillid = sale?.saleID ?? -1, status = role.State<Sale>().Status, surplustime = (long)(role.Server.NextDay - role.Server.Now).TotalMilliseconds };
        }

        /// <summary>For tests only: an order of the pack that the billing side reports paid.</summary>
        public static long Pay(Role role, int chargeId)
        {
            Orders orders = role.State<Orders>();
            lock (orders)
            {
                long no = orders.Next++;
                orders.List[no] = (chargeId, true, false);
                return no;
            }
        }

        public override void Register(GameServer server)
        {
            server.AtLogin(s =>
            {
                s.Send(NetMessageType.GC_Charge_First, new GC_Charge_First_Msg { chargeFirst = s.Role.State<FirstCharge>().Status });
                s.Send(NetMessageType.GC_Charge_First_Double, new GC_Charge_First_Double_Msg { chargeFirstDoubleList = s.Role.State<Orders>().Bought.Select(id => new ChargeFirstDoubleInfo { chargeId = id, isDraw = 1 }).ToList() });
                s.Send(NetMessageType.GC_Get_SeckillCharge, SaleMsg(s.Role));
            });
            server.On(NetMessageType.CG_Get_SeckillReward, (s, m) =>
            {
                s.Read<CG_Get_SeckillReward_Msg>(m);
                Sale state = s.Role.State<Sale>();
                SaleList sale = SaleOf(s.Role);
                if (state.Status != 2 || sale == null)
                {
                    s.Send(NetMessageType.GC_Get_SeckillReward, new GC_Get_SeckillReward_Msg { feedback = SaleNotPaid });
                    return;
                }
                foreach ((int type, int id, int count) in new[] { (sale.itemType1, sale.itemID1, sale.itemNum1), (sale.itemType2, sale.itemID2, sale.itemNum2), (sale.itemType3, sale.itemID3, sale.itemNum3), (sale.itemType4, sale.itemID4, sale.itemNum4), (sale.itemType5, sale.itemID5, sale.itemNum5) })
                    if (count > 0)
                        Items.Give(s.Role, type, id, count);
                state.Status = 3;
                s.Send(NetMessageType.GC_Get_SeckillReward, new GC_Get_SeckillReward_Msg());
            });
            server.On(NetMessageType.CG_Open_Charge, (s, m) =>
            {
                s.Read<CG_Open_Charge_Msg>(m);
                s.Send(NetMessageType.GC_Charge_Info, new GC_Charge_Info_Msg());
            });
            server.On(NetMessageType.CG_Charge_Info, (s, m) =>
            {
                s.Read<CG_Charge_Info_Msg>(m);
                s.Send(NetMessageType.GC_Charge_Info, new GC_Charge_Info_Msg());
            });
            server.On(NetMessageType.CG_Open_First_Charge, (s, m) =>
            {
                s.Read<CG_Open_First_Charge_Msg>(m);
                s.Send(NetMessageType.GC_Charge_First, new GC_Charge_First_Msg { chargeFirst = s.Role.State<FirstCharge>().Status });
            });
            server.On(NetMessageType.CG_Charge_First_Draw, (s, m) =>
            {
                s.Read<CG_Charge_First_Draw_Msg>(m);
                FirstCharge first = s.Role.State<FirstCharge>();
                if (first.Status != 1)
                {
                    s.Send(NetMessageType.GC_Charge_First, new GC_Charge_First_Msg { feedback = NoFirstCharge, chargeFirst = first.Status });
                    return;
                }
                int itemId = s.Server.Tables.Rows<constantTemplateVO>().First().firstRecharge;
                ItemTemplateVO item = s.Server.Tables.Rows<ItemTemplateVO>().FirstOrDefault(r => r.itmeID == itemId);
                giftTemplateVO gift = item == null ? null : s.Server.Tables.Rows<giftTemplateVO>().FirstOrDefault(r => r.giftID == item.useID);
                if (gift != null)
                    foreach ((int type, int id, int count) in Contents(gift))
                        Items.Give(s.Role, type, id, count);
                first.Status = 2;
                s.Send(NetMessageType.GC_Charge_First, new GC_Charge_First_Msg { chargeFirst = first.Status });
            });
            server.On(NetMessageType.CG_Check_Charge_Status, (s, m) =>
            {
                var req = s.Read<CG_Check_Charge_Status_Msg>(m);
                Orders orders = s.Role.State<Orders>();
                var reply = new GC_Check_Charge_Status_Msg();
                lock (orders)
                {
                    foreach (ChargeNoInfo no in req.chargeNoInfoList)
                    {
                        bool paid = orders.List.TryGetValue(no.chargeNo, out var order) && order.Paid;
                        if (paid && !order.Credited)
                        {
                            orders.List[no.chargeNo] = (order.Pack, true, true);
                            Credit(s.Role, s.Server.Tables.Rows<ChargeTemplateVO>().First(r => r.ID == order.Pack));
                        }
                        reply.chargeNoStateInfoList.Add(new ChargeStateInfo { chargeNo = no.chargeNo, status = paid ? 1 : 0 });
                    }
                }
                s.Send(NetMessageType.GC_Check_Charge_Status, reply);
            });
        }

        /// <summary>What a paid pack gives: its diamonds with the first or repeat bonus (or a month
        /// card), VIP score, and the first recharge.</summary>
        private static void Credit(Role role, ChargeTemplateVO pack)
        {
            int diamonds = pack.awardNum;
            if (pack.isMonthCard > 0)
                MonthCard.Buy(role, pack);
            else if (role.State<Orders>().Bought.Add(pack.statusID))
            {
                diamonds += pack.firstGive;
                role.Push(NetMessageType.GC_Update_Charge_First_Double, new GC_Update_Charge_First_Double_Msg { chargeFirstDouble = new ChargeFirstDoubleInfo { chargeId = pack.statusID, isDraw = 1 } });
            }
            else
                diamonds += pack.notFirstGive;
            role.Res.diamond += diamonds;
            role.Info.vipIntegral += pack.awardNum;
            role.Info.vipLv = role.Server.Tables.Rows<VipTemplateVO>().Where(r => r.vipIntegral <= role.Info.vipIntegral).Select(r => r.vipLv).DefaultIfEmpty(0).Max();
            FirstCharge first = role.State<FirstCharge>();
            if (first.Status == 0)
            {
                first.Status = 1;
                role.Push(NetMessageType.GC_Charge_First, new GC_Charge_First_Msg { chargeFirst = first.Status });
            }
            SaleList sale = SaleOf(role);
            if (sale != null && role.State<Sale>().Status == 1 && sale.chargeID.Split('|').Contains(pack.statusID.ToString()))
            {
                role.State<Sale>().Status = 2;
                role.Push(NetMessageType.GC_Get_SeckillCharge, SaleMsg(role));
            }
            role.PushInfo();
            role.PushRes();
        }

        /// <summary>A gift row's (item type, id, count) entries.</summary>
        public static IEnumerable<(int, int, int)> Contents(giftTemplateVO g)
        {
            var all = new[] { (g.itmeType1, g.itmeID1, g.number1), (g.itmeType2, g.itmeID2, g.number2), (g.itmeType3, g.itmeID3, g.number3), (g.itmeType4, g.itmeID4, g.number4), (g.itmeType5, g.itmeID5, g.number5) };
            return all.Where(e => e.Item3 > 0);
        }
    }
}

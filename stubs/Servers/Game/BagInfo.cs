// Stand-in for the game server's bag requests (the client's BagInfoGCHandler group): using items
// (what the item row's gift gives; the snatch's truce items are handed on to Ornament), selling
// stacks for the rows' gold, and composing equipment from its fragments. The bag's changes go out
// through Bag's pushes.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class BagInfo : Group
    {
        /// <summary>Refusals, ErrorTemplate codes the client shows.</summary>
        public const int TooFewItems = -1801, NothingToSell = -1802, TooFewFragments = -1803, CannotUse = -1804;

        private static readonly Random Odds = new Random();

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_UseItem_BagInfo, (s, m) =>
            {
                var req = s.Read<CG_UseItem_BagInfo_Msg>(m);
                ItemBagInfo stack = Bag.Of(s.Role).Items.FirstOrDefault(i => i.key == req.itemKey);
                ItemTemplateVO row = stack == null ? null : s.Server.Tables.Rows<ItemTemplateVO>().FirstOrDefault(r => r.itmeID == stack.itemId);
                int refusal = stack == null || req.count <= 0 || req.count > stack.count ? TooFewItems
                    : row == null || row.use == 0 || s.Role.Info.lv < row.uselevel ? CannotUse : 0;
                if (refusal != 0)
                {
                    s.Send(NetMessageType.GC_UpDate_ItemBagInfo_List, new GC_UpDate_ItemBagInfo_List_Msg { feedback = refusal, bagType = Bag.ItemBag });
                    return;
                }
                if (Ornament.IsTruceItem(s.Role, row.itmeID))
                {
                    Ornament.UseTruce(s.Role, row, req.count);
                    return;
                }
                Bag.TakeItem(s.Role, stack.itemId, req.count);
                giftTemplateVO gift = s.Server.Tables.Rows<giftTemplateVO>().FirstOrDefault(g => g.giftID == row.useID);
                for (int i = 0; gift != null && i < req.count; i++)
                    foreach (var (type, id, number) in Contents(gift))
                        Give(s.Role, type, id, number);
            });
            server.On(NetMessageType.CG_BatchSell_BagInfo, (s, m) =>
            {
                var req = s.Read<CG_BatchSell_BagInfo_Msg>(m);
                var sold = req.sellBagList.Select(sell => (sell, stack: Bag.Of(s.Role).Items.FirstOrDefault(i => i.key == sell.key))).ToList();
                if (sold.Count == 0 || sold.Any(x => x.sell.bagType != Bag.ItemBag || x.stack == null || x.sell.count <= 0 || x.sell.count > x.stack.count))
                {
                    s.Send(NetMessageType.GC_UpDate_ItemBagInfo_List, new GC_UpDate_ItemBagInfo_List_Msg { feedback = sold.Count == 0 ? NothingToSell : TooFewItems, bagType = Bag.ItemBag });
                    return;
                }
                var rows = s.Server.Tables.Rows<ItemTemplateVO>();
                foreach (var (sell, stack) in sold)
                {
                    ItemTemplateVO row = rows.FirstOrDefault(r => r.itmeID == stack.itemId);
                    if (row == null || row.isSale == 0)
                        continue;
                    s.Role.Res.gold += (long)row.recyclingPrice * sell.count;
                    Bag.TakeItem(s.Role, stack.itemId, sell.count);
                }
                s.Role.PushRes();
            });
            server.On(NetMessageType.CG_Compose_BagInfo, (s, m) =>
            {
                var req = s.Read<CG_Compose_BagInfo_Msg>(m);
                ItemBagInfo stack = Bag.Of(s.Role).Fragments.FirstOrDefault(i => i.key == req.itemFragmentKey);
                EquipTemplateVO row = stack == null ? null : s.Server.Tables.Rows<EquipTemplateVO>().FirstOrDefault(r => r.equipID == stack.itemId);
                if (row == null || !Bag.TakeItem(s.Role, stack.itemId, row.stack))
                {
                    s.Send(NetMessageType.GC_Compose_BagInfo, new GC_Compose_BagInfo_Msg { feedback = TooFewFragments });
                    return;
                }
                Bag.AddEquip(s.Role, row.fragment);
                s.Send(NetMessageType.GC_Compose_BagInfo, new GC_Compose_BagInfo_Msg { itemId = row.fragment });
            });
        }

        /// <summary>What a gift row gives: every slot, or (openType 1) one slot drawn by its odds.</summary>
        public static IEnumerable<(int type, int id, int number)> Contents(giftTemplateVO gift)
        {
            var slots = Enumerable.Range(1, 30).Select(n => (
                type: (int)typeof(giftTemplateVO).GetField("itmeType" + n).GetValue(gift),
                id: (int)typeof(giftTemplateVO).GetField("itmeID" + n).GetValue(gift),
                number: (int)typeof(giftTemplateVO).GetField("number" + n).GetValue(gift),
                odds: (int)typeof(giftTemplateVO).GetField("odds" + n).GetValue(gift))).Where(x => x.type > 0 && x.number > 0).ToList();
            if (gift.openType != 1 || slots.Count == 0)
                return slots.Select(x => (x.type, x.id, x.number));
            int roll = Odds.Next(Math.Max(1, slots.Sum(x => x.odds)));
            var drawn = slots.FirstOrDefault(x => (roll -= x.odds) < 0);
            return new[] { drawn.type > 0 ? (drawn.type, drawn.id, drawn.number) : (slots[0].type, slots[0].id, slots[0].number) };
        }

        /// <summary>Gives a gift's slot: stamina and energy here, the rest as Items gives it.</summary>
        private static void Give(Role role, int type, int id, int number)
        {
            if (type == (int)EItemType.Strength || type == (int)EItemType.Energy)
                Physical.Add(role, type == (int)EItemType.Strength ? number : 0, type == (int)EItemType.Energy ? number : 0);
            else
                Items.Give(role, type, id, number);
        }
    }
}

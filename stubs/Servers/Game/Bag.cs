// Stand-in for the game server: the role's bag, the one store of items, equipment fragments and
// equipment that every job's changes go through. The whole bag goes to the client at login; each
// change is pushed as the matching GC_UpDate_* message (add, modify or delete by key).
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Bag : Group
    {
        // Bag types and update kinds, as BagDataCenter reads them.
        public const int EquipBag = 0, FragmentBag = 1, ItemBag = 2;
        public const int UpdateDelete = 0, UpdateAdd = 1, UpdateModify = 2;

        /// <summary>A new role's bag: stamina potions, gold bags, a chest, exp potions and enhance stones (item rows),
        /// two weapons (one enhanced to level 3) and ten of the armour's fragments (equipment rows, a fragment's id above 99999).</summary>
        public class State
        {
            public List<ItemBagInfo> Items = new List<ItemBagInfo>
            {
                new ItemBagInfo { key = 1, itemId = 5, count = 3 }, new ItemBagInfo { key = 2, itemId = 101, count = 5 },
                new ItemBagInfo { key = 3, itemId = 102, count = 1 }, new ItemBagInfo { key = 4, itemId = 103, count = 20 },
                new ItemBagInfo { key = 5, itemId = 104, count = 2 },
            };
            public List<ItemBagInfo> Fragments = new List<ItemBagInfo> { new ItemBagInfo { key = 6, itemId = 101002, count = 10 } };
            public List<EquipBagInfo> Equips = new List<EquipBagInfo> { new EquipBagInfo { key = 7, equipId = 1001, price = 500 }, new EquipBagInfo { key = 8, equipId = 1001, lv = 3, price = 500 } };
            public long NextKey = 9;
        }

        public static State Of(Role role) => role.State<State>();

        public override void Register(GameServer server)
        {
            server.AtLogin(s =>
            {
                State bag = Of(s.Role);
                s.Send(NetMessageType.GC_Show_EquipBagInfo_List, new GC_Show_EquipBagInfo_List_Msg { bagType = EquipBag, showEquipBagList = bag.Equips });
                s.Send(NetMessageType.GC_Show_ItemBagInfo_List, new GC_Show_ItemBagInfo_List_Msg { bagType = ItemBag, showItemBagList = bag.Items });
                s.Send(NetMessageType.GC_Show_ItemBagInfo_List, new GC_Show_ItemBagInfo_List_Msg { bagType = FragmentBag, showItemBagList = bag.Fragments });
            });
        }

        /// <summary>
        /// An item row's id is an item (the item bag); an equipment row's id above 99999 is a fragment (the
        /// fragment bag, whose template BagDataCenter looks up among the equipment rows); any other
        /// equipment row's id is a piece of equipment, one entry each.
        /// </summary>
        private static bool IsItem(Role role, int itemId) => role.Server.Tables.Rows<ItemTemplateVO>().Any(r => r.itmeID == itemId);

        private static bool IsEquip(Role role, int itemId)
            => itemId <= 99999 && !IsItem(role, itemId) && role.Server.Tables.Rows<EquipTemplateVO>().Any(r => r.equipID == itemId);

        private static List<ItemBagInfo> ListOf(Role role, int itemId, out int bagType)
        {
            bagType = IsItem(role, itemId) ? ItemBag : FragmentBag;
            return bagType == ItemBag ? Of(role).Items : Of(role).Fragments;
        }

        /// <summary>How many of an item, fragment or (unworn) piece of equipment the role holds.</summary>
        public static int CountOf(Role role, int itemId) => IsEquip(role, itemId)
            ? Of(role).Equips.Count(e => e.equipId == itemId && e.heroKey == 0)
            : ListOf(role, itemId, out _).Where(i => i.itemId == itemId).Sum(i => i.count);

        /// <summary>Adds items or fragments to their stack (made when missing), or pieces of equipment, and pushes the change.</summary>
        public static void AddItem(Role role, int itemId, int count)
        {
            if (IsEquip(role, itemId))
            {
                for (int i = 0; i < count; i++)
                    AddEquip(role, itemId);
                return;
            }
            List<ItemBagInfo> list = ListOf(role, itemId, out int bagType);
            ItemBagInfo stack = list.FirstOrDefault(i => i.itemId == itemId);
            int kind = UpdateModify;
            if (stack == null)
            {
                list.Add(stack = new ItemBagInfo { key = Of(role).NextKey++, itemId = itemId });
                kind = UpdateAdd;
            }
            stack.count += count;
            PushItem(role, bagType, stack, kind);
        }

        /// <summary>Takes items, fragments or unworn pieces of equipment, or nothing and false when the role holds too few.</summary>
        public static bool TakeItem(Role role, int itemId, int count)
        {
            if (count <= 0 || CountOf(role, itemId) < count)
                return false;
            if (IsEquip(role, itemId))
            {
                foreach (EquipBagInfo equip in Of(role).Equips.Where(e => e.equipId == itemId && e.heroKey == 0).Take(count).ToList())
                    RemoveEquip(role, equip.key);
                return true;
            }
            List<ItemBagInfo> list = ListOf(role, itemId, out int bagType);
            ItemBagInfo stack = list.First(i => i.itemId == itemId);
            stack.count -= count;
            if (stack.count == 0)
                list.Remove(stack);
            PushItem(role, bagType, stack, stack.count == 0 ? UpdateDelete : UpdateModify);
            return true;
        }

        private static void PushItem(Role role, int bagType, ItemBagInfo stack, int kind)
        {
            ItemBagInfo change = new ItemBagInfo { key = stack.key, itemId = stack.itemId, count = stack.count, statusType = kind };
            role.Push(NetMessageType.GC_UpDate_ItemBagInfo_List, new GC_UpDate_ItemBagInfo_List_Msg { bagType = bagType, updateItemBagList = new List<ItemBagInfo> { change } });
        }

        /// <summary>A new piece of equipment of that row, not enhanced (lv 0, as BagDataCenter reads it), worth the row's sell price; pushed.</summary>
        public static EquipBagInfo AddEquip(Role role, int equipId)
        {
            int price = role.Server.Tables.Rows<EquipTemplateVO>().FirstOrDefault(r => r.equipID == equipId)?.sell ?? 0;
            EquipBagInfo equip = new EquipBagInfo { key = Of(role).NextKey++, equipId = equipId, price = price };
            Of(role).Equips.Add(equip);
            PushEquip(role, equip, UpdateAdd);
            return equip;
        }

        /// <summary>Removes a piece of equipment by key, pushed; false when the role has none such.</summary>
        public static bool RemoveEquip(Role role, long key)
        {
            EquipBagInfo equip = Of(role).Equips.FirstOrDefault(e => e.key == key);
            if (equip == null)
                return false;
            Of(role).Equips.Remove(equip);
            PushEquip(role, equip, UpdateDelete);
            return true;
        }

        /// <summary>Pushes a piece of equipment whose fields a job changed.</summary>
        public static void PushEquip(Role role, EquipBagInfo equip, int kind = UpdateModify)
        {
            role.Push(NetMessageType.GC_UpDate_EquipBagInfo_List, new GC_UpDate_EquipBagInfo_List_Msg { bagType = EquipBag, statusType = kind, updateEquipBagList = new List<EquipBagInfo> { equip } });
        }
    }
}

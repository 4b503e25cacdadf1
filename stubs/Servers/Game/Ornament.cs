// Stand-in for the game server's ornaments (the client's OrnamentGCHandler group): the role's ornament
// store, sent whole at login (GC_Get_OrnamentsInfo_List) and pushed after each change
// (GC_UpDate_OrnamentsInfo_List: delete, add or modify by key); strengthening (the fed ornaments give
// their Ornaments row's exp plus the OrnamentsUp row's totalExp of their level, paid for with as much
// gold, and the exp raises the level by the OrnamentsUp rows of the grade up to the one the role's level
// allows) and refining (the Refine row of the grade and next refine level: gold, an item and untouched
// copies of the same ornament). The heroes' gear slots dress ornaments through Dress.
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Ornament : Group
    {
        /// <summary>Refusals, ErrorTemplate codes the client shows.</summary>
        public const int NoSuchOrnament = -1701, TooLittleGold = -1702, AtTopLevel = -1703, TooFewMaterials = -1704;
        public const int UpdateDelete = 0, UpdateAdd = 1, UpdateModify = 2;
        public const int ExpOrnament = 7;

        /// <summary>A new role's ornaments: two of the blade (one to refine with), the amulet and three exp ornaments.</summary>
        public class State
        {
            public List<OrnamentsInfo> List = new List<OrnamentsInfo>
            {
                new OrnamentsInfo { key = 1, itemId = 101 }, new OrnamentsInfo { key = 2, itemId = 101 }, new OrnamentsInfo { key = 3, itemId = 102 },
                new OrnamentsInfo { key = 4, itemId = 107 }, new OrnamentsInfo { key = 5, itemId = 107 }, new OrnamentsInfo { key = 6, itemId = 107 },
            };
            public long NextKey = 7;
        }

        public static State Of(Role role) => role.State<State>();

        public static OrnamentsInfo Get(Role role, long key) => Of(role).List.FirstOrDefault(o => o.key == key);

        public static OrnamentsTemplateVO Row(Role role, int id) => role.Server.Tables.Rows<OrnamentsTemplateVO>().FirstOrDefault(r => r.ornamentsID == id);

        /// <summary>Pushes the change of these ornaments (one of the Update kinds).</summary>
        public static void Push(Role role, int statusType, params OrnamentsInfo[] list)
            => role.Push(NetMessageType.GC_UpDate_OrnamentsInfo_List, new GC_UpDate_OrnamentsInfo_List_Msg { statusType = statusType, updateOrnamentsList = list.ToList() });

        /// <summary>A new ornament of this row for the role, pushed.</summary>
        public static OrnamentsInfo Add(Role role, int itemId)
        {
            var o = new OrnamentsInfo { key = Of(role).NextKey++, itemId = itemId };
            Of(role).List.Add(o);
            Push(role, UpdateAdd, o);
            return o;
        }

        /// <summary>Puts the ornament on the hero (heroKey 0 takes it off), pushed.</summary>
        public static void Dress(Role role, long key, long heroKey)
        {
            OrnamentsInfo o = Get(role, key);
            if (o == null) return;
            o.heroKey = heroKey;
            Push(role, UpdateModify, o);
        }

        public override void Register(GameServer server)
        {
            server.AtLogin(s => s.Send(NetMessageType.GC_Get_OrnamentsInfo_List, new GC_Get_OrnamentsInfo_List_Msg { updateOrnamentsList = Of(s.Role).List }));
            server.On(NetMessageType.CG_Streng_Ornaments, (s, m) =>
            {
                var req = s.Read<CG_Streng_Ornaments_Msg>(m);
                s.Send(NetMessageType.GC_Streng_Ornaments, new GC_Streng_Ornaments_Msg { feedback = Strengthen(s.Role, req.ornamentsKey, req.materialList) });
            });
            server.On(NetMessageType.CG_Refine_Ornaments, (s, m) =>
            {
                var req = s.Read<CG_Refine_Ornaments_Msg>(m);
                s.Send(NetMessageType.GC_Refine_Ornaments, new GC_Refine_Ornaments_Msg { feedback = Refine(s.Role, req.ornamentsKey) });
            });
        }

        private static OrnamentsUpTemplateVO Up(Role role, int grade, int lv)
            => role.Server.Tables.Rows<OrnamentsUpTemplateVO>().FirstOrDefault(r => r.grade == grade && r.lv == lv);

        /// <summary>The highest level of the grade the role's level allows, within the constant row's limit.</summary>
        private static int TopLevel(Role role, int grade)
        {
            int top = role.Server.Tables.Rows<OrnamentsUpTemplateVO>().Where(r => r.grade == grade && r.LimitLv <= role.Info.lv).Select(r => r.lv).DefaultIfEmpty(0).Max();
            return System.Math.Min(top, role.Server.Tables.Rows<constantTemplateVO>().First(r => r.id == 1).upperLimit);
        }

        private static int Strengthen(Role role, long key, List<long> materials)
        {
            OrnamentsInfo target = Get(role, key);
            var fed = materials.Distinct().Select(k => Get(role, k)).ToList();
            if (target == null || fed.Count == 0 || fed.Any(o => o == null || o == target || o.heroKey != 0))
                return NoSuchOrnament;
            OrnamentsTemplateVO row = Row(role, target.itemId);
            int top = TopLevel(role, row.grade);
            if (target.lv >= top)
                return AtTopLevel;
            int exp = fed.Sum(o => Row(role, o.itemId).exp + (Up(role, Row(role, o.itemId).grade, o.lv)?.totalExp ?? 0));
            if (!role.PayGold(exp))
                return TooLittleGold;
            foreach (OrnamentsInfo o in fed)
                Of(role).List.Remove(o);
            target.exp += exp;
            for (OrnamentsUpTemplateVO next = Up(role, row.grade, target.lv + 1); next != null && target.lv < top && target.exp >= next.exp; next = Up(role, row.grade, target.lv + 1))
            {
                target.exp -= next.exp;
                target.lv++;
            }
            Push(role, UpdateDelete, fed.ToArray());
            Push(role, UpdateModify, target);
            role.PushRes();
            return 0;
        }

        private static int Refine(Role role, long key)
        {
            OrnamentsInfo target = Get(role, key);
            if (target == null)
                return NoSuchOrnament;
            OrnamentsTemplateVO row = Row(role, target.itemId);
            RefineTemplateVO refine = role.Server.Tables.Rows<RefineTemplateVO>().FirstOrDefault(r => r.grade == row.grade && r.refineLv == target.refinelv + 1);
            if (refine == null || target.lv < refine.LimitLv)
                return AtTopLevel;
            var copies = Of(role).List.Where(o => o != target && o.itemId == target.itemId && o.heroKey == 0 && o.lv == 0 && o.refinelv == 0 && o.exp == 0).Take(refine.ornaments).ToList();
            if (copies.Count < refine.ornaments || Items.CountOf(role, refine.itmeType, refine.itmeID) < refine.itmeNum)
                return TooFewMaterials;
            if (!role.PayGold(refine.money))
                return TooLittleGold;
            Items.Take(role, refine.itmeType, refine.itmeID, refine.itmeNum);
            foreach (OrnamentsInfo o in copies)
                Of(role).List.Remove(o);
            target.refinelv++;
            if (copies.Count > 0)
                Push(role, UpdateDelete, copies.ToArray());
            Push(role, UpdateModify, target);
            role.PushRes();
            return 0;
        }
    }
}

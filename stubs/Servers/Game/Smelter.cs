// Stand-in for the game server's reincarnation furnace (the client's SmelterGCHandler group), for
// the bag's equipment: the preview and the doing of a break-down (the Resolve row of the piece's
// grade gives its resolve item, and the gold its enhancement cost comes back; the piece is removed)
// and of a reset (the Resolve row's diamonds paid, the enhancement's gold back, the piece at level 0).
// The enhancement's gold is what the EquipMoney rows price each level at, as UIEquipEnhanceAttPanel reads them.
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Smelter : Group
    {
        /// <summary>Refusals, ErrorTemplate codes the client shows.</summary>
        public const int CannotRetrieve = -1807, TooFewDiamonds = -1808;

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Smelter_Show_Decompose, (s, m) =>
            {
                var req = s.Read<CG_Smelter_Show_Decompose_Msg>(m);
                var pieces = Pieces(s.Role, req.smelter, req.smelterList, false);
                s.Send(NetMessageType.GC_Smelter_Show_Decompose, new GC_Smelter_Show_Decompose_Msg { feedback = pieces == null ? CannotRetrieve : 0, rewardList = pieces == null ? new List<RewardData>() : Returns(s.Role, pieces, true) });
            });
            server.On(NetMessageType.CG_Smelter_Show_Recover, (s, m) =>
            {
                var req = s.Read<CG_Smelter_Show_Recover_Msg>(m);
                var pieces = Pieces(s.Role, req.smelter, req.smelterList, true);
                s.Send(NetMessageType.GC_Smelter_Show_Recover, new GC_Smelter_Show_Recover_Msg { feedback = pieces == null ? CannotRetrieve : 0, rewardList = pieces == null ? new List<RewardData>() : Returns(s.Role, pieces, false) });
            });
            server.On(NetMessageType.CG_Smelter_Decompose, (s, m) =>
            {
                var req = s.Read<CG_Smelter_Decompose_Msg>(m);
                var pieces = Pieces(s.Role, req.smelter, req.smelterList, false);
                if (pieces == null)
                {
                    s.Send(NetMessageType.GC_Smelter_Decompose, new GC_Smelter_Decompose_Msg { feedback = CannotRetrieve, smelter = req.smelter });
                    return;
                }
                List<RewardData> returns = Returns(s.Role, pieces, true);
                foreach (EquipBagInfo equip in pieces)
                    Bag.RemoveEquip(s.Role, equip.key);
                foreach (RewardData r in returns)
                    Items.Give(s.Role, r.rewardKind, r.rewardId, r.rewardCount);
                s.Send(NetMessageType.GC_Smelter_Decompose, new GC_Smelter_Decompose_Msg { smelter = req.smelter });
            });
            server.On(NetMessageType.CG_Smelter_Recover, (s, m) =>
            {
                var req = s.Read<CG_Smelter_Recover_Msg>(m);
                var pieces = Pieces(s.Role, req.smelter, req.smelterList, true);
                int cost = pieces == null ? 0 : pieces.Sum(e => Resolve(s.Role, e)?.equipRebirth ?? 0);
                if (pieces == null || !s.Role.PayDiamond(cost))
                {
                    s.Send(NetMessageType.GC_Smelter_Recover, new GC_Smelter_Recover_Msg { feedback = pieces == null ? CannotRetrieve : TooFewDiamonds, smelter = req.smelter });
                    return;
                }
                List<RewardData> returns = Returns(s.Role, pieces, false);
                foreach (EquipBagInfo equip in pieces)
                {
                    equip.lv = 0;
                    Bag.PushEquip(s.Role, equip);
                }
                foreach (RewardData r in returns)
                    Items.Give(s.Role, r.rewardKind, r.rewardId, r.rewardCount);
                s.Role.PushRes();
                s.Send(NetMessageType.GC_Smelter_Recover, new GC_Smelter_Recover_Msg { smelter = req.smelter });
            });
        }

        /// <summary>
        /// The role's unworn equipment the request names, or null when it names anything else (other
        /// kinds, a piece the role lacks, none at all, or for a reset a piece not enhanced).
        /// </summary>
        private static List<EquipBagInfo> Pieces(Role role, int smelter, List<SmelterInfo> list, bool reset)
        {
            if (smelter != (int)ERetrieveItemType.Equip || list.Count == 0)
                return null;
            var pieces = list.Select(i => i.itemType == (int)EItemType.EquipmentAndDebris ? Bag.Of(role).Equips.FirstOrDefault(e => e.key == i.key && e.heroKey == 0) : null).ToList();
            return pieces.Any(e => e == null || (reset && e.lv <= 0)) || pieces.Distinct().Count() != pieces.Count ? null : pieces;
        }

        private static ResolveTemplateVO Resolve(Role role, EquipBagInfo equip)
        {
            int grade = role.Server.Tables.Rows<EquipTemplateVO>().FirstOrDefault(r => r.equipID == equip.equipId)?.grade ?? 0;
            return role.Server.Tables.Rows<ResolveTemplateVO>().FirstOrDefault(r => r.ID == grade);
        }

        /// <summary>What comes back, summed by kind and id: a break-down's resolve items, and the enhancement's gold.</summary>
        private static List<RewardData> Returns(Role role, List<EquipBagInfo> pieces, bool split)
        {
            var returns = new List<(int kind, int id, int count)>();
            foreach (EquipBagInfo equip in pieces)
            {
                ResolveTemplateVO resolve = Resolve(role, equip);
                if (split && resolve != null && resolve.equipResolve > 0)
                    returns.Add((resolve.equipResolveItemType, resolve.equipResolveItemID, resolve.equipResolve));
                int gold = EnhanceGold(role, equip);
                if (gold > 0)
                    returns.Add(((int)EItemType.Gold, 0, gold));
            }
            return returns.GroupBy(r => (r.kind, r.id)).Select(g => new RewardData { rewardKind = g.Key.kind, rewardId = g.Key.id, rewardCount = g.Sum(r => r.count) }).ToList();
        }

        /// <summary>The gold the piece's levels cost: each level below its own, priced by the EquipMoney row of its grade and position.</summary>
        private static int EnhanceGold(Role role, EquipBagInfo equip)
        {
            EquipTemplateVO row = role.Server.Tables.Rows<EquipTemplateVO>().FirstOrDefault(r => r.equipID == equip.equipId);
            if (row == null)
                return 0;
            int gold = 0;
            foreach (EquipMoneyTemplateVO vo in role.Server.Tables.Rows<EquipMoneyTemplateVO>())
            {
                switch ((EmEquipPosition)row.equipType)
                {
                    case EmEquipPosition.WUQI: if (vo.weaponsGrade == row.grade && vo.theLevel1 < equip.lv) gold += vo.money1; break;
                    case EmEquipPosition.TOUKUI: if (vo.hatGrade == row.grade && vo.theLevel2 < equip.lv) gold += vo.money2; break;
                    case EmEquipPosition.KAIJIA: if (vo.armorGrade == row.grade && vo.theLevel3 < equip.lv) gold += vo.money3; break;
                    case EmEquipPosition.XIEZI: if (vo.shoesGrade == row.grade && vo.theLevel4 < equip.lv) gold += vo.money4; break;
                }
            }
            return gold;
        }
    }
}

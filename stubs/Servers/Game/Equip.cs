// Stand-in for the game server's equipment enhance requests (the client's EquipGCHandler strengthen
// replies): a piece of the bag's equipment rises a level for the gold of the EquipMoney row of its
// grade, slot and next level, up to twice the role's level and the last level the rows price; the
// VIP privilege row's strengthenCrit (per cent) may double a step. The changed piece goes out as a
// bag update, the gold as GC_Update_RoleRes. And its refine requests: a reroll (CG_Succinct_Equip)
// draws a change of each of the piece's four Succinct stats, paid by the SuccinctID row of the way
// chosen; keeping it (CG_SuccinctConfirm_Equip) adds it to the kept stats, within the limits the
// Succinctslimit row of the refine tier scales; a piece whose four stats are full rises a tier
// (CG_SuccinctPromotion_Equip) for the Promotion row's price. Every piece's refine state goes to
// the client at login (GC_Equip_SuccinctInfo). A role's first entry brings refine stones and the
// artifacts' strengthen and advance items (here, after the bag's list has gone out).
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Equip : Group
    {
        // Refusals (ErrorTemplate rows): too little gold, the piece at its level cap, no such piece.
        public const int NoGold = -11001, AtCap = -11002, NoPiece = -11003;
        // Refine refusals: the piece has no refine row (or the way, or the tier, is not open to the role), too few of what the way costs, nothing to keep.
        public const int NoRefine = -11004, NoStones = -11005, NothingToKeep = -11006;
        public const int QuickSteps = 5, TopTier = 5;
        public const int FirstStones = 20, StoneId = 105;
        private static readonly Random Crit = new Random();

        /// <summary>The refine state of each refined piece by its key: the kept stats and tier, and the last reroll's changes not yet kept.</summary>
        public class State
        {
            public Dictionary<long, EquipFinishSuccinct> Kept = new Dictionary<long, EquipFinishSuccinct>();
            public Dictionary<long, EquipCurSuccinct> Drawn = new Dictionary<long, EquipCurSuccinct>();
            public bool Started;
        }

        public static State Of(Role role) => role.State<State>();

        public override void Register(GameServer server)
        {
            server.AtLogin(s =>
            {
                State state = Of(s.Role);
                if (!state.Started)
                {
                    state.Started = true;
                    Bag.AddItem(s.Role, StoneId, FirstStones);
                    Bag.AddItem(s.Role, Artifact.ItemId(s.Role), Artifact.FirstItems);
                    Bag.AddItem(s.Role, Artifact.AdvanceItem, Artifact.FirstAdvanceItems);
                }
                s.Send(NetMessageType.GC_Equip_SuccinctInfo, new GC_Equip_SuccinctInfo_Msg { equipFinishSuccinctList = state.Kept.Values.ToList(), equipCurSuccinctList = state.Drawn.Values.ToList() });
            });
            server.On(NetMessageType.CG_Succinct_Equip, (s, m) =>
            {
                CG_Succinct_Equip_Msg req = s.Read<CG_Succinct_Equip_Msg>(m);
                int feedback = Reroll(s.Role, req.equipKey, req.type, req.times);
                s.Send(NetMessageType.GC_Succinct_Equip, new GC_Succinct_Equip_Msg { feedback = feedback, equipCurSuccinct = feedback == 0 ? Of(s.Role).Drawn[req.equipKey] : new EquipCurSuccinct() });
            });
            server.On(NetMessageType.CG_SuccinctConfirm_Equip, (s, m) =>
            {
                CG_SuccinctConfirm_Equip_Msg req = s.Read<CG_SuccinctConfirm_Equip_Msg>(m);
                int feedback = Keep(s.Role, req.equipKey);
                s.Send(NetMessageType.GC_SuccinctConfirm_Equip, new GC_SuccinctConfirm_Equip_Msg { feedback = feedback, equipFinishSuccinct = feedback == 0 ? Of(s.Role).Kept[req.equipKey] : new EquipFinishSuccinct() });
            });
            server.On(NetMessageType.CG_SuccinctPromotion_Equip, (s, m) =>
            {
                CG_SuccinctPromotion_Equip_Msg req = s.Read<CG_SuccinctPromotion_Equip_Msg>(m);
                int feedback = Promote(s.Role, req.equipKey);
                s.Send(NetMessageType.GC_SuccinctPromotion_Equip, new GC_SuccinctPromotion_Equip_Msg { feedback = feedback, equipFinishSuccinct = feedback == 0 ? Of(s.Role).Kept[req.equipKey] : new EquipFinishSuccinct() });
            });
            server.On(NetMessageType.CG_Streng_Equip, (s, m) =>
            {
                CG_Streng_Equip_Msg req = s.Read<CG_Streng_Equip_Msg>(m);
                int feedback = Enhance(s.Role, req.equipKey, out int lvUp, out bool crit);
                s.Send(NetMessageType.GC_Streng_Equip, new GC_Streng_Equip_Msg { feedback = feedback, lvUp = lvUp, isCrit = feedback != 0 ? 0 : crit ? 2 : 1 });
            });
            server.On(NetMessageType.CG_QuickStreng_Equip, (s, m) =>
            {
                CG_QuickStreng_Equip_Msg req = s.Read<CG_QuickStreng_Equip_Msg>(m);
                int feedback = 0, lvUp = 0, crits = 0;
                for (int i = 0; i < QuickSteps; i++)
                {
                    int step = Enhance(s.Role, req.equipKey, out int up, out bool crit);
                    if (step != 0)
                    {
                        if (i == 0)
                            feedback = step;
                        break;
                    }
                    lvUp += up;
                    crits += crit ? 1 : 0;
                }
                s.Send(NetMessageType.GC_QuickStreng_Equip, new GC_QuickStreng_Equip_Msg { feedback = feedback, lvUp = lvUp, critCount = crits });
            });
        }

        /// <summary>The gold the EquipMoney rows ask to bring a piece of that row to a level, or -1 when no row prices it.</summary>
        public static int Cost(Role role, EquipTemplateVO row, int level)
        {
            foreach (EquipMoneyTemplateVO vo in role.Server.Tables.Rows<EquipMoneyTemplateVO>())
            {
                switch (row.equipType)
                {
                    case 1: if (vo.weaponsGrade == row.grade && vo.theLevel1 == level) return vo.money1; break;
                    case 2: if (vo.hatGrade == row.grade && vo.theLevel2 == level) return vo.money2; break;
                    case 3: if (vo.armorGrade == row.grade && vo.theLevel3 == level) return vo.money3; break;
                    case 4: if (vo.shoesGrade == row.grade && vo.theLevel4 == level) return vo.money4; break;
                }
            }
            return -1;
        }

        /// <summary>One enhance step: pays the next level's gold and raises the piece one level (two on a VIP crit, within the cap); 0 or a refusal.</summary>
        public static int Enhance(Role role, long equipKey, out int lvUp, out bool crit)
        {
            lvUp = 0;
            crit = false;
            EquipBagInfo equip = Bag.Of(role).Equips.FirstOrDefault(e => e.key == equipKey);
            EquipTemplateVO row = equip == null ? null : role.Server.Tables.Rows<EquipTemplateVO>().FirstOrDefault(r => r.equipID == equip.equipId);
            if (row == null)
                return NoPiece;
            int cost = Cost(role, row, equip.lv + 1);
            if (cost < 0 || equip.lv >= role.Info.lv * 2)
                return AtCap;
            if (!role.PayGold(cost))
                return NoGold;
            VipPrivilegeTemplateVO vip = role.Server.Tables.Rows<VipPrivilegeTemplateVO>().FirstOrDefault(v => v.vipLv == role.Info.vipLv);
            crit = vip != null && Crit.Next(100) < vip.strengthenCrit && Cost(role, row, equip.lv + 2) >= 0 && equip.lv + 2 <= role.Info.lv * 2;
            lvUp = crit ? 2 : 1;
            equip.lv += lvUp;
            role.PushRes();
            Bag.PushEquip(role, equip);
            Heroes.Refill(role, equip.heroKey);
            return 0;
        }
    
        private static EquipBagInfo Piece(Role role, long key) => Bag.Of(role).Equips.FirstOrDefault(e => e.key == key);

        private static SuccinctTemplateVO RefineRow(Role role, EquipBagInfo equip)
            => equip == null ? null : role.Server.Tables.Rows<SuccinctTemplateVO>().FirstOrDefault(r => r.equipID == equip.equipId);

        private static EquipFinishSuccinct KeptOf(Role role, long key)
        {
            if (!Of(role).Kept.TryGetValue(key, out EquipFinishSuccinct kept))
                Of(role).Kept[key] = kept = new EquipFinishSuccinct { key = key };
            return kept;
        }

        /// <summary>The four stats' limits at a refine tier: the row's, scaled by the tier's Succinctslimit row.</summary>
        public static int[] Limits(Role role, SuccinctTemplateVO row, int tier)
        {
            SuccinctslimitTemplateVO stage = role.Server.Tables.Rows<SuccinctslimitTemplateVO>().FirstOrDefault(r => r.ID == tier);
            float scale = 1 + (stage == null ? 0 : stage.succinctStagelimit / 1000000f);
            return new[] { row.limit1, row.limit2, row.limit3, row.limit4 }.Select(l => (int)(l * scale)).ToArray();
        }

        private static int[] Values(EquipFinishSuccinct kept) => new[] { kept.curValue1, kept.curValue2, kept.curValue3, kept.curValue4 };

        /// <summary>
        /// A reroll: the way's SuccinctID row (1 stones, 2 stones and gold, 3 stones and diamonds) times the count
        /// is paid; each draw changes each stat by up to a tenth of its limit down and as many tenths up as the way's
        /// number, within 0 and the limit (a stat at its limit, which the client shows as MAX, is left); of several draws the best sum is offered.
        /// </summary>
        public static int Reroll(Role role, long key, int way, int times)
        {
            EquipBagInfo equip = Piece(role, key);
            SuccinctTemplateVO row = RefineRow(role, equip);
            SuccinctIDTemplateVO cost = role.Server.Tables.Rows<SuccinctIDTemplateVO>().FirstOrDefault(r => r.succinctID == way);
            VipPrivilegeTemplateVO vip = role.Server.Tables.Rows<VipPrivilegeTemplateVO>().FirstOrDefault(v => v.vipLv == role.Info.vipLv);
            bool timesOpen = times == 1 || (times == 5 && vip?.times5 == 1) || (times == 10 && vip?.times10 == 1);
            if (equip == null)
                return NoPiece;
            if (row == null || cost == null || !timesOpen)
                return NoRefine;
            if (Items.CountOf(role, cost.itemType1, cost.itemID1) < cost.itemNum1 * times)
                return NoStones;
            if (Items.CountOf(role, cost.itemType2, cost.itemID2) < cost.itemNum2 * times)
                return cost.itemType2 == (int)EItemType.Gold ? NoGold : NoStones;
            Items.Take(role, cost.itemType1, cost.itemID1, cost.itemNum1 * times);
            Items.Take(role, cost.itemType2, cost.itemID2, cost.itemNum2 * times);
            EquipFinishSuccinct kept = KeptOf(role, key);
            int[] limits = Limits(role, row, kept.grade), values = Values(kept);
            int[] best = null;
            for (int t = 0; t < times; t++)
            {
                int[] draw = new int[4];
                for (int i = 0; i < 4; i++)
                {
                    int step = Math.Max(1, limits[i] / 10);
                    draw[i] = values[i] >= limits[i] ? 0 : Math.Clamp(Crit.Next(-step, step * way + 1), -values[i], limits[i] - values[i]);
                }
                if (best == null || draw.Sum() > best.Sum())
                    best = draw;
            }
            Of(role).Drawn.TryGetValue(key, out EquipCurSuccinct last);
            Of(role).Drawn[key] = new EquipCurSuccinct { key = key, value1 = best[0], value2 = best[1], value3 = best[2], value4 = best[3], succinctTimes = (last?.succinctTimes ?? 0) + times };
            return 0;
        }

        /// <summary>Keeps the last reroll's changes: added to the kept stats, and the offer cleared.</summary>
        public static int Keep(Role role, long key)
        {
            if (!Of(role).Drawn.TryGetValue(key, out EquipCurSuccinct drawn) || drawn.value1 == 0 && drawn.value2 == 0 && drawn.value3 == 0 && drawn.value4 == 0)
                return NothingToKeep;
            EquipFinishSuccinct kept = KeptOf(role, key);
            kept.curValue1 += drawn.value1;
            kept.curValue2 += drawn.value2;
            kept.curValue3 += drawn.value3;
            kept.curValue4 += drawn.value4;
            drawn.value1 = drawn.value2 = drawn.value3 = drawn.value4 = 0;
            Heroes.Refill(role, Piece(role, key)?.heroKey ?? 0);
            return 0;
        }

        /// <summary>A tier up: the four kept stats at their limits, a next tier open at the role's level, and the Promotion row of the piece's grade and that tier paid.</summary>
        public static int Promote(Role role, long key)
        {
            EquipBagInfo equip = Piece(role, key);
            SuccinctTemplateVO row = RefineRow(role, equip);
            if (row == null)
                return equip == null ? NoPiece : NoRefine;
            EquipTemplateVO equipRow = role.Server.Tables.Rows<EquipTemplateVO>().First(r => r.equipID == equip.equipId);
            EquipFinishSuccinct kept = KeptOf(role, key);
            int[] limits = Limits(role, row, kept.grade), values = Values(kept);
            SuccinctslimitTemplateVO next = role.Server.Tables.Rows<SuccinctslimitTemplateVO>().FirstOrDefault(r => r.ID == kept.grade + 1);
            PromotionTemplateVO price = role.Server.Tables.Rows<PromotionTemplateVO>().FirstOrDefault(r => r.equipType == equipRow.grade && r.succinctStage == kept.grade + 1 && r.isGold == equipRow.isGold);
            if (kept.grade >= TopTier || next == null || next.succinctLimitLv > role.Info.lv || price == null || Enumerable.Range(0, 4).Any(i => values[i] < limits[i]))
                return NoRefine;
            if (!Items.Take(role, price.itmeType1, price.itmeID1, price.itmeNum1))
                return price.itmeType1 == (int)EItemType.Gold ? NoGold : NoStones;
            kept.grade++;
            Heroes.Refill(role, equip.heroKey);
            return 0;
        }
    }
}

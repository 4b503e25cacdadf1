// Stand-in for the game server's reincarnation furnace (the client's SmelterGCHandler group): the
// preview and the doing of a break-down or a reset of the bag's equipment, of heroes and hero
// fragments, and (reset only) of ornaments. What comes back is what the Resolve row of the piece's
// grade gives plus what was spent on the piece by the rows (equipment: the EquipMoney rows' gold of its
// levels, as UIEquipEnhanceAttPanel reads them; heroes: heroExp and Growupskill rows; ornaments:
// OrnamentsUp and Refine rows); a broken-down piece is removed (a hero by GC_HeroDecomposeList), a
// reset one paid for with the Resolve row's diamonds and put back at its first level.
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
                Work work = Plan(s.Role, req.smelter, req.smelterList, false);
                s.Send(NetMessageType.GC_Smelter_Show_Decompose, new GC_Smelter_Show_Decompose_Msg { feedback = work == null ? CannotRetrieve : 0, rewardList = work?.Returns ?? new List<RewardData>() });
            });
            server.On(NetMessageType.CG_Smelter_Show_Recover, (s, m) =>
            {
                var req = s.Read<CG_Smelter_Show_Recover_Msg>(m);
                Work work = Plan(s.Role, req.smelter, req.smelterList, true);
                s.Send(NetMessageType.GC_Smelter_Show_Recover, new GC_Smelter_Show_Recover_Msg { feedback = work == null ? CannotRetrieve : 0, rewardList = work?.Returns ?? new List<RewardData>() });
            });
            server.On(NetMessageType.CG_Smelter_Decompose, (s, m) =>
            {
                var req = s.Read<CG_Smelter_Decompose_Msg>(m);
                Work work = Plan(s.Role, req.smelter, req.smelterList, false);
                if (work != null)
                    Do(s.Role, work);
                s.Send(NetMessageType.GC_Smelter_Decompose, new GC_Smelter_Decompose_Msg { feedback = work == null ? CannotRetrieve : 0, smelter = req.smelter });
            });
            server.On(NetMessageType.CG_Smelter_Recover, (s, m) =>
            {
                var req = s.Read<CG_Smelter_Recover_Msg>(m);
                Work work = Plan(s.Role, req.smelter, req.smelterList, true);
                int feedback = work == null ? CannotRetrieve : !s.Role.PayDiamond(work.Cost) ? TooFewDiamonds : 0;
                if (feedback == 0)
                    Do(s.Role, work);
                s.Send(NetMessageType.GC_Smelter_Recover, new GC_Smelter_Recover_Msg { feedback = feedback, smelter = req.smelter });
            });
        }

        /// <summary>What the furnace does to the pieces named: what comes back, the diamonds a reset costs, and the change to them.</summary>
        private class Work
        {
            public List<RewardData> Returns;
            public int Cost;
            public System.Action Apply;
        }

        private static Work Plan(Role role, int smelter, List<SmelterInfo> list, bool reset)
        {
            if (list.Count == 0 || list.Select(i => (i.itemType, i.key)).Distinct().Count() != list.Count)
                return null;
            switch ((ERetrieveItemType)smelter)
            {
                case ERetrieveItemType.Equip: return PlanEquip(role, list, reset);
                case ERetrieveItemType.Hero: return PlanHeroes(role, list, reset);
                case ERetrieveItemType.Ornament: return reset ? PlanOrnaments(role, list) : null;
                default: return null;
            }
        }

        /// <summary>Makes the change, gives what comes back, pushes the resources.</summary>
        private static void Do(Role role, Work work)
        {
            work.Apply();
            foreach (RewardData r in work.Returns)
            {
                switch ((EItemType)r.rewardKind)
                {
                    case EItemType.HeroDebris: Heroes.AddFragment(role, r.rewardId, r.rewardCount); break;
                    case EItemType.ornaments:
                        for (int i = 0; i < r.rewardCount; i++)
                            Ornament.Add(role, r.rewardId);
                        break;
                    default: Items.Give(role, r.rewardKind, r.rewardId, r.rewardCount); break;
                }
            }
            role.PushRes();
        }

        /// <summary>The returns summed by kind and id.</summary>
        private static List<RewardData> Sum(IEnumerable<(int kind, int id, int count)> returns)
            => returns.Where(r => r.count > 0).GroupBy(r => (r.kind, r.id)).Select(g => new RewardData { rewardKind = g.Key.kind, rewardId = g.Key.id, rewardCount = g.Sum(r => r.count) }).ToList();

        /// <summary>
        /// The role's unworn equipment the request names, or null when it names anything else (other
        /// kinds, a piece the role lacks, or for a reset a piece not enhanced): a break-down gives the
        /// Resolve row's item and the enhancement's gold and removes the piece, a reset the gold for the
        /// row's diamonds and the piece at level 0.
        /// </summary>
        private static Work PlanEquip(Role role, List<SmelterInfo> list, bool reset)
        {
            var pieces = list.Select(i => i.itemType == (int)EItemType.EquipmentAndDebris ? Bag.Of(role).Equips.FirstOrDefault(e => e.key == i.key && e.heroKey == 0) : null).ToList();
            if (pieces.Any(e => e == null || (reset && e.lv <= 0)))
                return null;
            var returns = new List<(int kind, int id, int count)>();
            foreach (EquipBagInfo equip in pieces)
            {
                ResolveTemplateVO resolve = Resolve(role, equip);
                if (!reset && resolve != null)
                    returns.Add((resolve.equipResolveItemType, resolve.equipResolveItemID, resolve.equipResolve));
                returns.Add(((int)EItemType.Gold, 0, EnhanceGold(role, equip)));
            }
            return new Work
            {
                Returns = Sum(returns),
                Cost = reset ? pieces.Sum(e => Resolve(role, e)?.equipRebirth ?? 0) : 0,
                Apply = () =>
                {
                    foreach (EquipBagInfo equip in pieces)
                    {
                        if (!reset)
                        {
                            Bag.RemoveEquip(role, equip.key);
                            continue;
                        }
                        equip.lv = 0;
                        Bag.PushEquip(role, equip);
                    }
                },
            };
        }

        private static ResolveTemplateVO ResolveOfGrade(Role role, int grade) => role.Server.Tables.Rows<ResolveTemplateVO>().FirstOrDefault(r => r.ID == grade);

        /// <summary>
        /// Heroes (and for a break-down hero fragments) the role holds and the request names, or null
        /// when it names others, a hero of the arena lineup, one its row keeps from the furnace, or
        /// for a reset one with nothing spent on it. A hero gives back the exp of its levels (heroExp
        /// rows) to the exp pool and its trait levels' materials (Growupskill rows); a break-down adds
        /// the Resolve row's hero souls, a fragment its row's per piece, and removes it (its gear comes
        /// off); a reset costs the row's diamonds and leaves the hero at level 1.
        /// </summary>
        private static Work PlanHeroes(Role role, List<SmelterInfo> list, bool reset)
        {
            var lineup = Arena.LineupOf(role);
            var heroes = list.Where(i => i.itemType == ItemInfo.HERO).Select(i => Heroes.Get(role, i.key)).ToList();
            var fragments = list.Where(i => i.itemType == ItemInfo.HEROFRAGMENT).Select(i => (info: i, stack: Heroes.Of(role).Fragments.FirstOrDefault(f => f.key == i.key))).ToList();
            if (heroes.Count + fragments.Count != list.Count || (reset && fragments.Count > 0)
                || heroes.Any(h => h == null || lineup.Contains(h) || Heroes.Row(role, h.heroId) == null || (!reset && Heroes.Row(role, h.heroId).canresolve == 1) || (reset && h.lv <= 1 && h.traitLv <= 0))
                || fragments.Any(f => f.stack == null || f.info.count <= 0 || f.info.count > f.stack.count))
                return null;
            var returns = new List<(int kind, int id, int count)>();
            foreach (HeroAttributeBean hero in heroes)
            {
                ResolveTemplateVO resolve = ResolveOfGrade(role, Heroes.Row(role, hero.heroId).grade);
                if (!reset && resolve != null)
                    returns.Add((resolve.heroResolveItemType, resolve.heroResolveItemID, resolve.heroResolve));
                returns.Add(((int)EItemType.HeroExp, 0, hero.exp + role.Server.Tables.Rows<heroExpTemplateVO>().Where(r => r.lv < hero.lv).Sum(r => r.exp)));
                foreach (GrowupskillTemplateVO trait in role.Server.Tables.Rows<GrowupskillTemplateVO>().Where(r => r.heroID == hero.heroId && r.ID % 100 >= 1 && r.ID % 100 <= hero.traitLv))
                {
                    returns.Add((trait.materialType1, trait.materialID1, trait.material1));
                    returns.Add((trait.materialType2, trait.materialID2, trait.material2));
                    returns.Add((trait.materialType3, trait.materialID3, trait.material3));
                    returns.Add((trait.materialType4, trait.materialID4, trait.material4));
                    returns.Add((trait.materialType5, trait.materialID5, trait.material5));
                }
            }
            foreach (var (info, stack) in fragments)
            {
                int grade = role.Server.Tables.Rows<HeroFragmentTemplateVO>().FirstOrDefault(r => r.heroID == stack.heroFragmentId)?.grade ?? 0;
                ResolveTemplateVO resolve = ResolveOfGrade(role, grade);
                if (resolve != null)
                    returns.Add((resolve.heroResolveItemType, resolve.heroResolveItemID, resolve.fragmentResolve * info.count));
            }
            return new Work
            {
                Returns = Sum(returns),
                Cost = reset ? heroes.Sum(h => ResolveOfGrade(role, Heroes.Row(role, h.heroId).grade)?.heroRebirth ?? 0) : 0,
                Apply = () =>
                {
                    foreach (var (info, stack) in fragments)
                        Heroes.AddFragment(role, stack.heroFragmentId, -info.count);
                    if (reset)
                    {
                        foreach (HeroAttributeBean hero in heroes)
                        {
                            hero.lv = 1;
                            hero.exp = 0;
                            hero.traitLv = 0;
                            Heroes.Fill(role, hero);
                        }
                        Heroes.Push(role, heroes.ToArray());
                        return;
                    }
                    foreach (HeroAttributeBean hero in heroes)
                    {
                        Unwear(role, hero.key);
                        Heroes.Of(role).List.Remove(hero);
                    }
                    if (heroes.Count > 0)
                        role.Push(NetMessageType.GC_HeroDecomposeList, new GC_HeroDecomposeList_Msg { heroDecomposeList = heroes.Select(h => new HeroDecompose { key = h.key, heroId = h.heroId }).ToList() });
                },
            };
        }

        /// <summary>Takes the broken-down hero's equipment, ornaments and artifacts off.</summary>
        private static void Unwear(Role role, long heroKey)
        {
            foreach (ArtifactData artifact in Artifact.Of(role).List.Where(a => a.heroKey == heroKey))
            {
                artifact.heroKey = 0;
                Artifact.Push(role, artifact);
            }
            foreach (EquipBagInfo equip in Bag.Of(role).Equips.Where(e => e.heroKey == heroKey))
            {
                equip.heroKey = 0;
                Bag.PushEquip(role, equip);
            }
            foreach (OrnamentsInfo ornament in Ornament.Of(role).List.Where(o => o.heroKey == heroKey).ToList())
                Ornament.Dress(role, ornament.key, 0);
        }

        /// <summary>
        /// The role's strengthened or refined ornaments the request names, or null: the reset gives back
        /// the exp fed to it (OrnamentsUp rows' totalExp of its level plus its exp) as exp ornaments and
        /// the gold that cost, and each refine level's gold, items and copies (Refine rows); it costs the
        /// Resolve row's equipRebirth diamonds of its grade, as the tab shows, and leaves it at level 0.
        /// </summary>
        private static Work PlanOrnaments(Role role, List<SmelterInfo> list)
        {
            var pieces = list.Select(i => i.itemType == ItemInfo.ORNAMENT ? Ornament.Get(role, i.key) : null).ToList();
            if (pieces.Any(o => o == null || (o.lv <= 0 && o.refinelv <= 0 && o.exp <= 0)))
                return null;
            OrnamentsTemplateVO expOrnament = role.Server.Tables.Rows<OrnamentsTemplateVO>().FirstOrDefault(r => r.equipType == Ornament.ExpOrnament);
            var returns = new List<(int kind, int id, int count)>();
            foreach (OrnamentsInfo o in pieces)
            {
                OrnamentsTemplateVO row = Ornament.Row(role, o.itemId);
                int exp = o.exp + (role.Server.Tables.Rows<OrnamentsUpTemplateVO>().FirstOrDefault(r => r.grade == row.grade && r.lv == o.lv)?.totalExp ?? 0);
                returns.Add(((int)EItemType.Gold, 0, exp));
                if (expOrnament != null && expOrnament.exp > 0)
                    returns.Add(((int)EItemType.ornaments, expOrnament.ornamentsID, exp / expOrnament.exp));
                foreach (RefineTemplateVO refine in role.Server.Tables.Rows<RefineTemplateVO>().Where(r => r.grade == row.grade && r.refineLv <= o.refinelv))
                {
                    returns.Add(((int)EItemType.Gold, 0, refine.money));
                    returns.Add((refine.itmeType, refine.itmeID, refine.itmeNum));
                    returns.Add(((int)EItemType.ornaments, o.itemId, refine.ornaments));
                }
            }
            return new Work
            {
                Returns = Sum(returns),
                Cost = pieces.Sum(o => ResolveOfGrade(role, Ornament.Row(role, o.itemId).grade)?.equipRebirth ?? 0),
                Apply = () =>
                {
                    foreach (OrnamentsInfo o in pieces)
                    {
                        o.lv = 0;
                        o.exp = 0;
                        o.refinelv = 0;
                    }
                    Ornament.Push(role, Ornament.UpdateModify, pieces.ToArray());
                },
            };
        }

        private static ResolveTemplateVO Resolve(Role role, EquipBagInfo equip)
        {
            int grade = role.Server.Tables.Rows<EquipTemplateVO>().FirstOrDefault(r => r.equipID == equip.equipId)?.grade ?? 0;
            return role.Server.Tables.Rows<ResolveTemplateVO>().FirstOrDefault(r => r.ID == grade);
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

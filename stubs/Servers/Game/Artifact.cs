// Stand-in for the game server: the role's artifacts, the store that the artifact and hero gear jobs
// share (Add, Get, Push; the whole list goes to the client at login as GC_Show_Artifact_List, each
// change as GC_UpDate_Artifact_List), and the artifact strengthen requests (the client's
// ArtifactGCHandler). An artifact's level and luck follow its ArtifactLevel row (grade * 100 + level):
// a strengthen costs the constant row's artifactenhanceitemcost of artifactenhanceitemid and rises a
// level at the chance (per 10000) of the luck's band (basicRatio below criticalValue1, ratioN from
// criticalValueN) or when the luck reaches luckyValue; otherwise the luck grows by a tenth of
// luckyValue. Quick strengthen pays straightUpCost diamonds per missing luck point for the level;
// automatic strengthen repeats until the level rises or the items run out. At its grade's last
// level, an artifact advances to the next grade's level 1 for the ArtifactGrade row of its grade.
// An artifact keeps what was spent on it (strengCost, advanceCost); broken down, it gives back the
// constant row's artifactenhancereturn (per 10000) of that, as UIArifactSplitResultPanel shows it.
// Baptize (CG_Succinct_Artifact): an artifact has a stat slot for each succinctIdN of its row; the
// slots asked for (ids 3 to 6) are drawn anew from that id's ArtifactRefine rows up to the
// artifact's grade, a value within the row's range, for the ArtifactRefineCost row of the slots left
// locked (the constant row's artifactsuccinctitemid, then diamonds). Inheritance
// (CG_Transmit_Artifact): for its level row's inheritcost diamonds, a strengthened artifact hands its
// grade, level, luck, what was spent on it and its stats to an untouched one of another kind, and
// starts again at its first grade.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Artifact : Group
    {
        public const int UpdateDelete = 0, UpdateAdd = 1, UpdateModify = 2;
        // Refusals (ErrorTemplate rows): no such artifact, at its grade's last level, too few strengthen items, too few diamonds.
        public const int NoArtifact = -11701, AtTop = -11702, NoItems = -11703, NoDiamonds = -11704;
        // Advance refusals: not at the grade's last level (or no next grade), too few materials.
        public const int NotAdvanceable = -11705, NoMaterials = -11706, Worn = -11707;
        // Baptize refusals: no slot asked for (or one not open), too few baptize items. Inheritance: not a strengthened artifact to an untouched one of another kind.
        public const int NoSlots = -11708, NoBaptizeItems = -11709, NotInheritable = -11710;
        // Automatic strengthen's stop: the items ran out (1), the level rose (2).
        public const int StopNoItems = 1, StopLevelUp = 2;

        /// <summary>What a new role starts with: an artifact row's id and strengthen items.</summary>
        public const int FirstArtifact = 1001, SecondArtifact = 1002, FirstItems = 30, FirstAdvanceItems = 10, AdvanceItem = 107;
        private static readonly Random Luck = new Random();

        public class State
        {
            public List<ArtifactData> List = new List<ArtifactData>();
            public long NextKey = 1;
            public bool Started;
        }

        public static State Of(Role role) => role.State<State>();

        public override void Register(GameServer server)
        {
            server.AtLogin(s =>
            {
                State state = Of(s.Role);
                // The first artifact goes out with the list (its strengthen items with the refine stones, Equip's first entry).
                if (!state.Started)
                {
                    state.Started = true;
                    state.List.Add(Make(s.Role, FirstArtifact));
                    state.List.Add(Make(s.Role, SecondArtifact));
                }
                s.Send(NetMessageType.GC_Show_Artifact_List, new GC_Show_Artifact_List_Msg { showArtifactList = state.List });
            });
            server.On(NetMessageType.CG_Streng_Artifact, (s, m) =>
            {
                CG_Streng_Artifact_Msg req = s.Read<CG_Streng_Artifact_Msg>(m);
                int feedback = Strengthen(s.Role, req.artifactKey, out bool up);
                s.Send(NetMessageType.GC_Streng_Artifact, new GC_Streng_Artifact_Msg { feedback = feedback, lvUp = up ? 1 : 0 });
            });
            server.On(NetMessageType.CG_Quick_Streng_Artifact, (s, m) =>
            {
                CG_Quick_Streng_Artifact_Msg req = s.Read<CG_Quick_Streng_Artifact_Msg>(m);
                int feedback = QuickStrengthen(s.Role, req.artifactKey);
                s.Send(NetMessageType.GC_Quick_Streng_Artifact, new GC_Quick_Streng_Artifact_Msg { feedback = feedback, lvUp = feedback == 0 ? 1 : 0 });
            });
            server.On(NetMessageType.CG_Advance_Artifact, (s, m) =>
            {
                CG_Advance_Artifact_Msg req = s.Read<CG_Advance_Artifact_Msg>(m);
                s.Send(NetMessageType.GC_Advance_Artifact, new GC_Advance_Artifact_Msg { feedback = Advance(s.Role, req.artifactKey) });
            });
            server.On(NetMessageType.CG_Resolve_Artifact, (s, m) =>
            {
                CG_Resolve_Artifact_Msg req = s.Read<CG_Resolve_Artifact_Msg>(m);
                s.Send(NetMessageType.GC_Resolve_Artifact, new GC_Resolve_Artifact_Msg { feedback = Resolve(s.Role, req.artifactKey) });
            });
            server.On(NetMessageType.CG_Succinct_Artifact, (s, m) =>
            {
                CG_Succinct_Artifact_Msg req = s.Read<CG_Succinct_Artifact_Msg>(m);
                s.Send(NetMessageType.GC_Succinct_Artifact, new GC_Succinct_Artifact_Msg { feedback = Baptize(s.Role, req.artifactKey, req.succinctPropList) });
            });
            server.On(NetMessageType.CG_Transmit_Artifact, (s, m) =>
            {
                CG_Transmit_Artifact_Msg req = s.Read<CG_Transmit_Artifact_Msg>(m);
                s.Send(NetMessageType.GC_Transmit_Artifact, new GC_Transmit_Artifact_Msg { feedback = Inherit(s.Role, req.formArtifactKey, req.toArtifactKey) });
            });
            server.On(NetMessageType.CG_Automatic_Streng_Artifact, (s, m) =>
            {
                CG_Automatic_Streng_Artifact_Msg req = s.Read<CG_Automatic_Streng_Artifact_Msg>(m);
                ArtifactData artifact = Get(s.Role, req.artifactKey);
                int luck = artifact?.artifactLuck ?? 0, tries = 0, feedback = 0;
                bool up = false;
                while (!up)
                {
                    int step = Strengthen(s.Role, req.artifactKey, out up);
                    if (step != 0)
                    {
                        feedback = tries == 0 ? step : 0;
                        break;
                    }
                    tries++;
                }
                s.Send(NetMessageType.GC_Automatic_Streng_Artifact, new GC_Automatic_Streng_Artifact_Msg
                {
                    feedback = feedback, stopType = up ? StopLevelUp : StopNoItems,
                    consumeLuck = tries * Const(s.Role).artifactenhanceitemcost, addLuck = up || artifact == null ? 0 : artifact.artifactLuck - luck,
                });
            });
        }

        private static constantTemplateVO Const(Role role) => role.Server.Tables.Rows<constantTemplateVO>().First();

        private static ArtifactLevelTemplateVO LevelRow(Role role, ArtifactData a)
            => role.Server.Tables.Rows<ArtifactLevelTemplateVO>().FirstOrDefault(r => r.artifactlv == a.artifactGrade * 100 + a.lv);

        /// <summary>A new artifact of that row, at its initial grade and level 1; pushed.</summary>
        public static ArtifactData Add(Role role, int artifactId)
        {
            ArtifactData artifact = Make(role, artifactId);
            Of(role).List.Add(artifact);
            Push(role, artifact, UpdateAdd);
            return artifact;
        }

        private static ArtifactData Make(Role role, int artifactId)
        {
            ArtifactTemplateVO row = Row(role, artifactId);
            return new ArtifactData { artifactKey = Of(role).NextKey++, artifactId = artifactId, artifactGrade = row.basicgrade, lv = 1, succinctPropList = Slots(row) };
        }

        private static ArtifactTemplateVO Row(Role role, int artifactId) => role.Server.Tables.Rows<ArtifactTemplateVO>().First(r => r.artifactID == artifactId);

        private static int[] SuccinctIds(ArtifactTemplateVO row) => new[] { row.succinctId1, row.succinctId2, row.succinctId3, row.succinctId4 };

        /// <summary>An open, empty stat slot for each succinct id of the row.</summary>
        private static List<SuccinctPropData> Slots(ArtifactTemplateVO row)
            => SuccinctIds(row).Where(id => id != 0).Select(id => new SuccinctPropData { artifactGrade = row.basicgrade }).ToList();

        /// <summary>The item a strengthen takes (the constant row's artifactenhanceitemid).</summary>
        public static int ItemId(Role role) => Const(role).artifactenhanceitemid;

        public static ArtifactData Get(Role role, long key) => Of(role).List.FirstOrDefault(a => a.artifactKey == key);

        /// <summary>Pushes an artifact whose fields a job changed (or added, or deleted).</summary>
        public static void Push(Role role, ArtifactData artifact, int kind = UpdateModify)
        {
            role.Push(NetMessageType.GC_UpDate_Artifact_List, new GC_UpDate_Artifact_List_Msg { statusType = kind, updateArtifactList = new List<ArtifactData> { artifact } });
            // The hero wearing it counts it in its stats.
            Heroes.Refill(role, artifact.heroKey);
        }

        private static void LevelUp(Role role, ArtifactData artifact)
        {
            artifact.lv++;
            artifact.artifactLuck = 0;
        }

        /// <summary>One strengthen: pays the items, then the level rises by the band's chance or full luck, or the luck grows.</summary>
        public static int Strengthen(Role role, long key, out bool up)
        {
            up = false;
            ArtifactData artifact = Get(role, key);
            ArtifactLevelTemplateVO row = artifact == null ? null : LevelRow(role, artifact);
            if (row == null)
                return NoArtifact;
            if (row.nextLevelId == 0)
                return AtTop;
            constantTemplateVO c = Const(role);
            if (!Bag.TakeItem(role, c.artifactenhanceitemid, c.artifactenhanceitemcost))
                return NoItems;
            artifact.strengCost += c.artifactenhanceitemcost;
            int luck = artifact.artifactLuck;
            int chance = luck >= row.criticalValue4 ? row.ratio4 : luck >= row.criticalValue3 ? row.ratio3 : luck >= row.criticalValue2 ? row.ratio2 : luck >= row.criticalValue1 ? row.ratio1 : row.basicRatio;
            artifact.artifactLuck = Math.Min(row.luckyValue, luck + Math.Max(1, row.luckyValue / 10));
            up = Luck.Next(10000) < chance || artifact.artifactLuck >= row.luckyValue;
            if (up)
                LevelUp(role, artifact);
            Push(role, artifact);
            return 0;
        }

        /// <summary>The level at once, for straightUpCost diamonds per luck point missing.</summary>
        public static int QuickStrengthen(Role role, long key)
        {
            ArtifactData artifact = Get(role, key);
            ArtifactLevelTemplateVO row = artifact == null ? null : LevelRow(role, artifact);
            if (row == null)
                return NoArtifact;
            if (row.nextLevelId == 0)
                return AtTop;
            if (!role.PayDiamond(row.straightUpCost * (row.luckyValue - artifact.artifactLuck)))
                return NoDiamonds;
            role.PushRes();
            LevelUp(role, artifact);
            Push(role, artifact);
            return 0;
        }
    
        /// <summary>An artifact at its grade's last level, with a next grade's level 1 row, pays its grade's ArtifactGrade row and advances.</summary>
        public static int Advance(Role role, long key)
        {
            ArtifactData artifact = Get(role, key);
            ArtifactLevelTemplateVO row = artifact == null ? null : LevelRow(role, artifact);
            if (row == null)
                return NoArtifact;
            ArtifactGradeTemplateVO price = role.Server.Tables.Rows<ArtifactGradeTemplateVO>().FirstOrDefault(r => r.grade == artifact.artifactGrade);
            bool next = role.Server.Tables.Rows<ArtifactLevelTemplateVO>().Any(r => r.artifactlv == (artifact.artifactGrade + 1) * 100 + 1);
            if (row.nextLevelId != 0 || !next || price == null)
                return NotAdvanceable;
            if (!Items.Take(role, price.itmeType, price.itmeID, price.itmeNum))
                return NoMaterials;
            artifact.advanceCost += price.itmeNum;
            artifact.artifactGrade++;
            artifact.lv = 1;
            artifact.artifactLuck = 0;
            Push(role, artifact);
            return 0;
        }
    
        /// <summary>Breaks an unworn artifact down: the share of its strengthen items and advance materials comes back.</summary>
        public static int Resolve(Role role, long key)
        {
            ArtifactData artifact = Get(role, key);
            if (artifact == null)
                return NoArtifact;
            if (artifact.heroKey != 0)
                return Worn;
            constantTemplateVO c = Const(role);
            ArtifactTemplateVO row = role.Server.Tables.Rows<ArtifactTemplateVO>().First(r => r.artifactID == artifact.artifactId);
            int advanceGrade = artifact.artifactGrade > row.basicgrade ? artifact.artifactGrade - 1 : artifact.artifactGrade;
            ArtifactGradeTemplateVO advance = role.Server.Tables.Rows<ArtifactGradeTemplateVO>().FirstOrDefault(r => r.grade == advanceGrade);
            int items = (artifact.strengCost + c.artifactback) * c.artifactenhancereturn / 10000;
            int materials = artifact.advanceCost * c.artifactenhancereturn / 10000;
            Of(role).List.Remove(artifact);
            Push(role, artifact, UpdateDelete);
            if (items > 0)
                Bag.AddItem(role, c.artifactenhanceitemid, items);
            if (materials > 0 && advance != null)
                Bag.AddItem(role, advance.itmeID, materials);
            return 0;
        }
    
        /// <summary>Draws the slots asked for (3 to 6) anew, paid by the ArtifactRefineCost row of the stats left locked.</summary>
        public static int Baptize(Role role, long key, List<int> slotIds)
        {
            ArtifactData artifact = Get(role, key);
            if (artifact == null)
                return NoArtifact;
            List<int> slots = slotIds.Select(id => id - 3).Distinct().ToList();
            if (slots.Count == 0 || slots.Any(i => i < 0 || i >= artifact.succinctPropList.Count))
                return NoSlots;
            int locked = artifact.succinctPropList.Count - slots.Count;
            ArtifactRefineCostTemplateVO cost = role.Server.Tables.Rows<ArtifactRefineCostTemplateVO>().FirstOrDefault(r => r.lockNum == locked);
            if (cost == null)
                return NoSlots;
            int item = Const(role).artifactsuccinctitemid;
            if (Bag.CountOf(role, item) < cost.costItem)
                return NoBaptizeItems;
            if (!role.PayDiamond(cost.costDiamond))
                return NoDiamonds;
            Bag.TakeItem(role, item, cost.costItem);
            if (cost.costDiamond > 0)
                role.PushRes();
            artifact.succinctCost += cost.costItem;
            int[] ids = SuccinctIds(Row(role, artifact.artifactId));
            for (int i = 0; i < artifact.succinctPropList.Count; i++)
            {
                SuccinctPropData prop = artifact.succinctPropList[i];
                prop.lockState = slots.Contains(i) ? 0 : 1;
                List<ArtifactRefineTemplateVO> rows = role.Server.Tables.Rows<ArtifactRefineTemplateVO>().Where(r => r.succinctId == ids[i] && r.attributeGrade <= artifact.artifactGrade).ToList();
                if (!slots.Contains(i) || rows.Count == 0)
                    continue;
                ArtifactRefineTemplateVO drawn = rows[Luck.Next(rows.Count)];
                prop.propKind = drawn.attributeType;
                prop.attributeGrade = drawn.attributeGrade;
                prop.propValue = Luck.Next(drawn.attributeFloor, drawn.attributetoplimit + 1);
            }
            Push(role, artifact);
            return 0;
        }

        /// <summary>A strengthened, unworn artifact hands what it has to an untouched, unworn one of another kind, for its level row's inheritcost diamonds.</summary>
        public static int Inherit(Role role, long fromKey, long toKey)
        {
            ArtifactData from = Get(role, fromKey), to = Get(role, toKey);
            if (from == null || to == null)
                return NoArtifact;
            if (from.heroKey != 0 || to.heroKey != 0)
                return Worn;
            ArtifactTemplateVO fromRow = Row(role, from.artifactId), toRow = Row(role, to.artifactId);
            bool strengthened = from.artifactGrade > fromRow.basicgrade || from.lv > 1;
            bool untouched = to.artifactGrade == toRow.basicgrade && to.lv == 1 && to.succinctPropList.All(p => p.propValue == 0);
            if (from.artifactId == to.artifactId || !strengthened || !untouched)
                return NotInheritable;
            if (!role.PayDiamond(LevelRow(role, from).inheritcost))
                return NoDiamonds;
            role.PushRes();
            (to.artifactGrade, to.lv, to.artifactLuck, to.strengCost, to.advanceCost, to.succinctCost, to.succinctPropList) =
                (from.artifactGrade, from.lv, from.artifactLuck, from.strengCost, from.advanceCost, from.succinctCost, from.succinctPropList);
            (from.artifactGrade, from.lv, from.artifactLuck, from.strengCost, from.advanceCost, from.succinctCost, from.succinctPropList) =
                (fromRow.basicgrade, 1, 0, 0, 0, 0, Slots(fromRow));
            Push(role, from);
            Push(role, to);
            return 0;
        }
    }
}

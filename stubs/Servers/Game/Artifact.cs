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
        // Automatic strengthen's stop: the items ran out (1), the level rose (2).
        public const int StopNoItems = 1, StopLevelUp = 2;

        /// <summary>What a new role starts with: an artifact row's id and strengthen items.</summary>
        public const int FirstArtifact = 1001, FirstItems = 30, FirstAdvanceItems = 10, AdvanceItem = 107;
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
            ArtifactTemplateVO row = role.Server.Tables.Rows<ArtifactTemplateVO>().First(r => r.artifactID == artifactId);
            return new ArtifactData { artifactKey = Of(role).NextKey++, artifactId = artifactId, artifactGrade = row.basicgrade, lv = 1 };
        }

        /// <summary>The item a strengthen takes (the constant row's artifactenhanceitemid).</summary>
        public static int ItemId(Role role) => Const(role).artifactenhanceitemid;

        public static ArtifactData Get(Role role, long key) => Of(role).List.FirstOrDefault(a => a.artifactKey == key);

        /// <summary>Pushes an artifact whose fields a job changed (or added, or deleted).</summary>
        public static void Push(Role role, ArtifactData artifact, int kind = UpdateModify)
            => role.Push(NetMessageType.GC_UpDate_Artifact_List, new GC_UpDate_Artifact_List_Msg { statusType = kind, updateArtifactList = new List<ArtifactData> { artifact } });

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
    }
}

// Stand-in for the game server's gear-slot requests of the hero page (the client's EquipGCHandler
// dress, take-off and equip-best acknowledgements, and the ornament and artifact ones): a piece of the
// bag's equipment, an ornament or an artifact goes on a hero's slot of its type (the piece there comes
// off) or comes off. The replies are empty; the client's panels follow the bag, ornament, artifact and
// hero pushes that ride with them.
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class HeroGear : Group
    {
        public const int CannotWear = -1606;

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Dress_Equip, (s, m) =>
            {
                CG_Dress_Equip_Msg req = s.Read<CG_Dress_Equip_Msg>(m);
                s.Send(NetMessageType.GC_Dress_Equip, new GC_Dress_Equip_Msg { feedback = Dress(s.Role, req.heroKey, req.equipKey) });
            });
            server.On(NetMessageType.CG_Unsnatch_Equip, (s, m) =>
            {
                CG_Unsnatch_Equip_Msg req = s.Read<CG_Unsnatch_Equip_Msg>(m);
                s.Send(NetMessageType.GC_Unsnatch_Equip, new GC_Unsnatch_Equip_Msg { feedback = TakeOff(s.Role, req.heroKey, req.equipKey) });
            });
            server.On(NetMessageType.CG_QuickDress_Equip, (s, m) =>
            {
                CG_QuickDress_Equip_Msg req = s.Read<CG_QuickDress_Equip_Msg>(m);
                s.Send(NetMessageType.GC_QuickDress_Equip, new GC_QuickDress_Equip_Msg { feedback = DressBest(s.Role, req.heroKey) });
            });
            server.On(NetMessageType.CG_Dress_Ornaments, (s, m) =>
            {
                CG_Dress_Ornaments_Msg req = s.Read<CG_Dress_Ornaments_Msg>(m);
                OrnamentsInfo ornament = Ornament.Get(s.Role, req.ornamentsKey);
                OrnamentsTemplateVO row = ornament == null ? null : Ornament.Row(s.Role, ornament.itemId);
                int code = Heroes.Get(s.Role, req.heroKey) == null || row == null ? CannotWear : 0;
                if (code == 0)
                {
                    // The piece of that type the hero wears comes off.
                    foreach (OrnamentsInfo worn in Ornament.Of(s.Role).List.Where(o => o.heroKey == req.heroKey && o != ornament && Ornament.Row(s.Role, o.itemId)?.equipType == row.equipType).ToList())
                        Ornament.Dress(s.Role, worn.key, 0);
                    Ornament.Dress(s.Role, ornament.key, req.heroKey);
                }
                s.Send(NetMessageType.GC_Dress_Ornaments, new GC_Dress_Ornaments_Msg { feedback = code });
            });
            server.On(NetMessageType.CG_Unsnatch_Ornaments, (s, m) =>
            {
                CG_Unsnatch_Ornaments_Msg req = s.Read<CG_Unsnatch_Ornaments_Msg>(m);
                OrnamentsInfo ornament = Ornament.Get(s.Role, req.ornamentsKey);
                int code = ornament == null || ornament.heroKey != req.heroKey ? CannotWear : 0;
                if (code == 0)
                    Ornament.Dress(s.Role, ornament.key, 0);
                s.Send(NetMessageType.GC_Unsnatch_Ornaments, new GC_Unsnatch_Ornaments_Msg { feedback = code });
            });
            server.On(NetMessageType.CG_Equip_Artifact, (s, m) =>
            {
                // Artifact key 0 takes the hero's artifact off; another goes on the hero its row names, the one worn coming off.
                CG_Equip_Artifact_Msg req = s.Read<CG_Equip_Artifact_Msg>(m);
                HeroAttributeBean hero = Heroes.Get(s.Role, req.heroKey);
                ArtifactData artifact = Artifact.Get(s.Role, req.artifactKey);
                ArtifactTemplateVO row = artifact == null ? null : s.Server.Tables.Rows<ArtifactTemplateVO>().FirstOrDefault(r => r.artifactID == artifact.artifactId);
                int code = hero == null || (req.artifactKey != 0 && (row == null || row.ownHero != Heroes.Row(s.Role, hero.heroId)?.baseheroID)) ? CannotWear : 0;
                if (code == 0)
                {
                    foreach (ArtifactData worn in Artifact.Of(s.Role).List.Where(a => a.heroKey == req.heroKey && a != artifact).ToList())
                    {
                        worn.heroKey = 0;
                        Artifact.Push(s.Role, worn);
                    }
                    long was = artifact?.heroKey ?? 0;
                    if (artifact != null)
                    {
                        artifact.heroKey = req.heroKey;
                        Artifact.Push(s.Role, artifact);
                    }
                    // The heroes it left, or the one whose artifact came off, count it no more.
                    Heroes.Refill(s.Role, artifact == null ? req.heroKey : was == req.heroKey ? 0 : was);
                }
                s.Send(NetMessageType.GC_Equip_Artifact, new GC_Equip_Artifact_Msg { feedback = code });
            });
        }

        private static EquipTemplateVO Row(Role role, EquipBagInfo equip) => role.Server.Tables.Rows<EquipTemplateVO>().FirstOrDefault(r => r.equipID == equip.equipId);

        /// <summary>Moves the pieces and pushes them, and the heroes whose gear changed with their new stats.</summary>
        private static void Move(Role role, Dictionary<EquipBagInfo, long> moves)
        {
            HashSet<long> heroes = new HashSet<long>();
            foreach (KeyValuePair<EquipBagInfo, long> move in moves)
            {
                heroes.Add(move.Key.heroKey);
                heroes.Add(move.Value);
                move.Key.heroKey = move.Value;
                Bag.PushEquip(role, move.Key);
            }
            foreach (HeroAttributeBean hero in heroes.Select(key => Heroes.Get(role, key)).Where(h => h != null))
            {
                Heroes.Fill(role, hero);
                Heroes.Push(role, hero);
            }
        }

        /// <summary>Puts the piece on the hero's slot of its type; the piece there comes off.</summary>
        public static int Dress(Role role, long heroKey, long equipKey)
        {
            EquipBagInfo equip = Bag.Of(role).Equips.FirstOrDefault(e => e.key == equipKey);
            EquipTemplateVO row = equip == null ? null : Row(role, equip);
            if (Heroes.Get(role, heroKey) == null || row == null || row.equipType < 1 || row.equipType > 4 || equip.heroKey == heroKey)
                return CannotWear;
            Dictionary<EquipBagInfo, long> moves = new Dictionary<EquipBagInfo, long>();
            foreach (EquipBagInfo worn in Bag.Of(role).Equips.Where(e => e.heroKey == heroKey && Row(role, e)?.equipType == row.equipType))
                moves[worn] = 0;
            moves[equip] = heroKey;
            Move(role, moves);
            return 0;
        }

        /// <summary>Takes the piece off the hero, back to the bag.</summary>
        public static int TakeOff(Role role, long heroKey, long equipKey)
        {
            EquipBagInfo equip = Bag.Of(role).Equips.FirstOrDefault(e => e.key == equipKey);
            if (equip == null || heroKey == 0 || equip.heroKey != heroKey)
                return CannotWear;
            Move(role, new Dictionary<EquipBagInfo, long> { [equip] = 0 });
            return 0;
        }

        /// <summary>The worth a piece adds to a hero: its stats at its level.</summary>
        private static int Worth(EquipTemplateVO row, EquipBagInfo equip)
            => row.attack * 2 + row.hp / 5 + row.armor + row.magicResistance + (row.attackUp * 2 + row.hpUp / 5 + row.armorUp + row.magicResistanceUp) * equip.lv;

        /// <summary>For each slot, the best piece of the bag that no other hero wears, when it beats the one there.</summary>
        public static int DressBest(Role role, long heroKey)
        {
            if (Heroes.Get(role, heroKey) == null)
                return CannotWear;
            Dictionary<EquipBagInfo, long> moves = new Dictionary<EquipBagInfo, long>();
            for (int type = 1; type <= 4; type++)
            {
                var pieces = Bag.Of(role).Equips.Where(e => e.heroKey == 0 || e.heroKey == heroKey)
                    .Select(e => new { equip = e, row = Row(role, e) }).Where(p => p.row != null && p.row.equipType == type).ToList();
                var best = pieces.OrderByDescending(p => Worth(p.row, p.equip)).FirstOrDefault();
                var worn = pieces.FirstOrDefault(p => p.equip.heroKey == heroKey);
                if (best == null || best == worn || (worn != null && Worth(worn.row, worn.equip) >= Worth(best.row, best.equip)))
                    continue;
                if (worn != null)
                    moves[worn.equip] = 0;
                moves[best.equip] = heroKey;
            }
            Move(role, moves);
            return 0;
        }
    }
}

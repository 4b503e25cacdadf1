// Stand-in for the game server's other players: a few roles besides the player's (names, levels,
// VIP, lineups of the hero rows' heroes and their power) that the rankings, tribute, chat, red
// packets, arena and snatch show. Made once per server, from the hero rows it has. A role meets them
// as rivals (Facing) at its own level and power: the strongest at 140% of its heroes' stats, down
// to the weakest at 60%.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Servers.Game
{
    public class Others
    {
        public RoleInfoBean Info;
        public List<HeroAttributeBean> Lineup = new List<HeroAttributeBean>();
        /// <summary>The lineup's power: the sum of its heroes' fight power (the level's when the rows hold no heroes).</summary>
        public long Power;
        /// <summary>Its god beast (Flag): the strongest three hold one, their five souls at the levels 5, 3 and 1.</summary>
        public Pet Beast = new Pet();

        private static readonly string[] Names = { "Aldric", "Brenna", "Cassius", "Delia", "Evander", "Fiora" };
        private static readonly ConditionalWeakTable<GameServer, List<Others>> made = new ConditionalWeakTable<GameServer, List<Others>>();

        /// <summary>The server's other roles, strongest first.</summary>
        public static List<Others> Of(GameServer server) => made.GetValue(server, Make);

        /// <summary>The other role with that key, or null.</summary>
        public static Others Get(GameServer server, long roleKey) => Of(server).FirstOrDefault(o => o.Info.roleKey == roleKey);

        /// <summary>The heroes a rival is measured against: the role's arena lineup, or its five strongest heroes while it has none.</summary>
        public static List<HeroAttributeBean> Measure(Role role)
        {
            List<HeroAttributeBean> lineup = Arena.LineupOf(role);
            return lineup.Count > 0 ? lineup : Heroes.Of(role).List.OrderByDescending(h => PvpBattle.PowerOf(role.Server, h)).Take(5).ToList();
        }

        /// <summary>The other role as the role meets it: its place among the server's others (by its key, so also a part of its lineup, as a lent hero) sets its share of the role's power.</summary>
        public static Others Facing(Role role, Others other)
        {
            List<Others> all = Of(role.Server);
            int i = all.FindIndex(o => o.Info.roleKey == other.Info.roleKey);
            return i < 0 ? other : Facing(role, other, 1.4 - 0.8 * i / Math.Max(1, all.Count - 1));
        }

        /// <summary>
        /// A rival at share of the role's power: as many of its heroes as the role fields, each with the
        /// stats of the role's hero in its place times share, at the role's level (one up or down a tenth
        /// of share's difference from 1). A role without heroes meets the other role as it is.
        /// </summary>
        public static Others Facing(Role role, Others other, double share)
        {
            List<HeroAttributeBean> mine = Measure(role);
            if (mine.Count == 0)
                return other;
            int lv = Math.Max(1, role.Info.lv + (int)Math.Round((share - 1) * 10));
            RoleInfoBean info = new RoleInfoBean { roleKey = other.Info.roleKey, name = other.Info.name, image = other.Info.image, lv = lv, vipLv = other.Info.vipLv, clubId = other.Info.clubId, nowarTime = other.Info.nowarTime };
            Others rival = new Others { Info = info };
            for (int i = 0; i < Math.Min(mine.Count, other.Lineup.Count); i++)
            {
                HeroAttributeBean m = mine[i];
                HeroTemplateVO row = role.Server.Tables.Rows<HeroTemplateVO>().FirstOrDefault(t => t.heroID == m.heroId);
                int mlv = Math.Max(1, (int)m.lv);
                int Scaled(int own, int perLevel) => (int)((own > 0 ? own : perLevel * mlv) * share);
                rival.Lineup.Add(new HeroAttributeBean
                {
                    key = other.Lineup[i].key, heroId = other.Lineup[i].heroId, lv = lv, traitLv = other.Lineup[i].traitLv, finishFateIds = string.Empty,
                    fightPower = (long)(PvpBattle.PowerOf(role.Server, m) * share), attack = Scaled(m.attack, row?.attack ?? 0), hp = Scaled(m.hp, row?.hp ?? 0),
                    armor = Scaled(m.armor, row?.armor ?? 0), magicResistance = Scaled(m.magicResistance, row?.magicResistance ?? 0),
                });
            }
            rival.Power = rival.Lineup.Sum(h => h.fightPower);
            return rival;
        }

        private static List<Others> Make(GameServer server)
        {
            List<HeroTemplateVO> rows = server.Tables.Rows<HeroTemplateVO>();
            List<Others> list = new List<Others>();
            for (int i = 0; i < Names.Length; i++)
            {
                int lv = 40 - i * 3;
                Others other = new Others { Info = new RoleInfoBean { roleKey = 900001 + i, name = Names[i], image = server.Tables.Rows<constantTemplateVO>().FirstOrDefault()?.initroleicon ?? 0, lv = lv, vipLv = (Names.Length - i) % 5, clubId = 0 } };
                for (int h = 0; h < rows.Count && h < 5; h++)
                {
                    HeroTemplateVO row = rows[(i + h) % rows.Count];
                    long power = (row.attack + row.hp / 10 + row.armor + row.magicResistance) * lv;
                    other.Lineup.Add(new HeroAttributeBean { key = other.Info.roleKey * 10 + h, heroId = row.heroID, lv = lv, traitLv = 1, fightPower = power, attack = row.attack * lv, hp = row.hp * lv, armor = row.armor * lv, magicResistance = row.magicResistance * lv, finishFateIds = string.Empty });
                }
                other.Power = other.Lineup.Count > 0 ? other.Lineup.Sum(h => h.fightPower) : lv * 1000L;
                // A soul of each of five kinds (Flag rows' flagMold) at the level, which wake the beast the Sacred rows give.
                int[] souls = server.Tables.Rows<FlagTemplateVO>().Where(f => f.flagLv == 5 - 2 * i).GroupBy(f => f.flagMold).Select(g => g.First().ID).ToArray();
                if (souls.Length == 5)
                {
                    other.Beast = new Pet { flagid1 = souls[0], flagid2 = souls[1], flagid3 = souls[2], flagid4 = souls[3], flagid5 = souls[4] };
                    Flag.Activate(server, other.Beast);
                }
                list.Add(other);
            }
            return list;
        }
    }
}

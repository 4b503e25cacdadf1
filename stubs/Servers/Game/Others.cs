// Stand-in for the game server's other players: a few roles besides the player's (names, levels,
// VIP, lineups of the hero rows' heroes and their power) that the rankings, tribute, chat, red
// packets, arena and snatch show. Made once per server, from the hero rows it has.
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

        private static readonly string[] Names = { "Aldric", "Brenna", "Cassius", "Delia", "Evander", "Fiora" };
        private static readonly ConditionalWeakTable<GameServer, List<Others>> made = new ConditionalWeakTable<GameServer, List<Others>>();

        /// <summary>The server's other roles, strongest first.</summary>
        public static List<Others> Of(GameServer server) => made.GetValue(server, Make);

        /// <summary>The other role with that key, or null.</summary>
        public static Others Get(GameServer server, long roleKey) => Of(server).FirstOrDefault(o => o.Info.roleKey == roleKey);

        private static List<Others> Make(GameServer server)
        {
            List<HeroTemplateVO> rows = server.Tables.Rows<HeroTemplateVO>();
            List<Others> list = new List<Others>();
            for (int i = 0; i < Names.Length; i++)
            {
                int lv = 40 - i * 3;
                Others other = new Others { Info = new RoleInfoBean { roleKey = 900001 + i, name = Names[i], image = 1, lv = lv, vipLv = (Names.Length - i) % 5, clubId = 0 } };
                for (int h = 0; h < rows.Count && h < 5; h++)
                {
                    HeroTemplateVO row = rows[(i + h) % rows.Count];
                    long power = (row.attack + row.hp / 10 + row.armor + row.magicResistance) * lv;
                    other.Lineup.Add(new HeroAttributeBean { key = other.Info.roleKey * 10 + h, heroId = row.heroID, lv = lv, traitLv = 1, fightPower = power, attack = row.attack * lv, hp = row.hp * lv, armor = row.armor * lv, magicResistance = row.magicResistance * lv, finishFateIds = string.Empty });
                }
                other.Power = other.Lineup.Count > 0 ? other.Lineup.Sum(h => h.fightPower) : lv * 1000L;
                list.Add(other);
            }
            return list;
        }
    }
}

// Stand-in for the game server: the role's heroes, the store that the hero, recruit, equipment and
// battle jobs share. The whole list goes to the client at login; a change is pushed as the changed
// heroes (GC_HeroDetailedList_Show merges by key).
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Heroes : Group
    {
        public class State
        {
            public List<HeroAttributeBean> List = new List<HeroAttributeBean>();
            public long NextKey = 1;
        }

        public static State Of(Role role) => role.State<State>();

        public override void Register(GameServer server)
        {
            server.AtLogin(s => s.Send(NetMessageType.GC_HeroDetailedList_Show, new GC_HeroDetailedList_Show_Msg { showHeroDetailedList = Of(s.Role).List }));
        }

        /// <summary>The role's hero with that key, or null.</summary>
        public static HeroAttributeBean Get(Role role, long key) => Of(role).List.FirstOrDefault(h => h.key == key);

        /// <summary>A new hero of that row at level 1, pushed.</summary>
        public static HeroAttributeBean Add(Role role, int heroId)
        {
            HeroAttributeBean hero = new HeroAttributeBean { key = Of(role).NextKey++, heroId = heroId, lv = 1, traitLv = 1, finishFateIds = string.Empty };
            Of(role).List.Add(hero);
            Push(role, hero);
            return hero;
        }

        /// <summary>Pushes heroes whose fields a job changed.</summary>
        public static void Push(Role role, params HeroAttributeBean[] heroes)
            => role.Push(NetMessageType.GC_HeroDetailedList_Show, new GC_HeroDetailedList_Show_Msg { showHeroDetailedList = heroes.ToList() });
    }
}

// Stand-in for the game server's answers to the settings and system screens (SystemGCHandler
// group): the exit that the switch-account and logout buttons send before the login screen.
using com.game.module.net;

namespace Servers.Game
{
    public class Setting : Group
    {
        public class State
        {
            /// <summary>The times the role left the game (its session ends; the client goes back to the login).</summary>
            public int Exits;
        }

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Sys_Exit, (s, m) =>
            {
                s.Read<CG_Sys_Exit_Msg>(m);
                s.Role.State<State>().Exits++;
                s.Send(NetMessageType.GC_Sys_Exit, new GC_Sys_Exit_Msg());
            });
        }
    }
}

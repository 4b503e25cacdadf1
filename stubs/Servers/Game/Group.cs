// Stand-in for the game server: a group of its request handlers (one file each under Game/),
// registered by request id when the server starts. A group keeps its per-role state in a class of
// its own, which Role.State<T>() holds.
namespace Servers.Game
{
    public abstract class Group
    {
        /// <summary>Registers the group's answers (GameServer.On), its login pushes (GameServer.AtLogin) and its day change pushes (GameServer.AtDayChange).</summary>
        public abstract void Register(GameServer server);
    }
}

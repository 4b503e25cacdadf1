// Stand-in for the game server's beginners' guide group (NewguideGCHandler): it keeps the guide step
// that the client syncs (CG_Sync_Newguide: the forced guide group and the step within it) in the
// role, so that the next entry's GC_Load_Newguide resumes there.
using com.game.module.net;

namespace Servers.Game
{
    public class Newguide : Group
    {
        /// <summary>The step within the group (Role.GuideStep holds the group).</summary>
        public class Progress
        {
            public int DetailedStep;
        }

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Sync_Newguide, (s, m) =>
            {
                var req = s.Read<CG_Sync_Newguide_Msg>(m);
                s.Role.GuideStep = req.step;
                s.Role.State<Progress>().DetailedStep = req.detailedStep;
            });
        }
    }
}

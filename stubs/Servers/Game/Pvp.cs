// Stand-in for the game server's PvP replays (the client's PvpGCHandler group): CG_PVP_Battle_Report
// sends again a record that a fight stored for the role (PvpBattle.Store): its result as a watched
// report (GC_Grab_Result status 35 when the record's right side won, 36 when its left side did: PVPResultPanel's
// PvpVSInfoCtrl gives the mark to the right side, the one a mailed report's role defended), then the
// record as GC_PVP_Battle; an id the role has no record of is refused.
using com.game.module.net;

namespace Servers.Game
{
    public class Pvp : Group
    {
        /// <summary>Refusal: no such battle record (ErrorTemplate row).</summary>
        public const int NoRecord = -2701;

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_PVP_Battle_Report, (s, m) =>
            {
                CG_PVP_Battle_Report_Msg req = s.Read<CG_PVP_Battle_Report_Msg>(m);
                GC_PVP_Battle_Msg record = PvpBattle.Stored(s.Role, req.pvpBattleId);
                if (record == null)
                {
                    s.Send(NetMessageType.GC_PVP_Battle, new GC_PVP_Battle_Msg { feedback = NoRecord, myName = string.Empty, enemyName = string.Empty });
                    return;
                }
                s.Send(NetMessageType.GC_Grab_Result, new GC_Grab_Result_Msg { status = record.iswin == 1 ? 36 : 35 });
                s.Send(NetMessageType.GC_PVP_Battle, record);
            });
        }
    }
}

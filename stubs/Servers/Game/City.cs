// Stand-in for the game server's answers behind the main city: the function switches (GC_Offon, every
// NewFunction row's function switched on) and the header's stamina and energy (GC_Show_Physical)
// pushed at login.
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class City : Group
    {
        public override void Register(GameServer server)
        {
            server.AtLogin(s =>
            {
                s.Send(NetMessageType.GC_Offon, new GC_Offon_Msg { offOnDataList = s.Server.Tables.Rows<NewFunctionTemplateVO>().Select(r => new OffOnBean { offOnId = r.ID, offOnFlag = 1 }).ToList() });
                s.Send(NetMessageType.GC_Show_Physical, new GC_Show_Physical_Msg { physicalInfo = Physical.Of(s.Role) });
            });
        }
    }
}

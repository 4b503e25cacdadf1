// Stand-in for the game server's answers behind the main city: the function switches (GC_Offon, every
// NewFunction row's function switched on) and the header's stamina and energy (GC_Show_Physical)
// pushed at login, and the acknowledgements of the recharge buttons' CG_Open_Charge and
// CG_Open_First_Charge (the latter with the role's first-recharge status).
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class City : Group
    {
        /// <summary>The role's first recharge (emFirstCharge: 0 none, 1 charged, 2 reward taken).</summary>
        public class FirstCharge
        {
            public int Status;
        }

        public override void Register(GameServer server)
        {
            server.AtLogin(s =>
            {
                s.Send(NetMessageType.GC_Offon, new GC_Offon_Msg { offOnDataList = s.Server.Tables.Rows<NewFunctionTemplateVO>().Select(r => new OffOnBean { offOnId = r.ID, offOnFlag = 1 }).ToList() });
                s.Send(NetMessageType.GC_Show_Physical, new GC_Show_Physical_Msg { physicalInfo = s.Role.Physical });
            });
            server.On(NetMessageType.CG_Open_Charge, (s, m) =>
            {
                s.Read<CG_Open_Charge_Msg>(m);
                s.Send(NetMessageType.GC_Charge_Info, new GC_Charge_Info_Msg());
            });
            server.On(NetMessageType.CG_Open_First_Charge, (s, m) =>
            {
                s.Read<CG_Open_First_Charge_Msg>(m);
                s.Send(NetMessageType.GC_Charge_First, new GC_Charge_First_Msg { chargeFirst = s.Role.State<FirstCharge>().Status });
            });
        }
    }
}

// Stand-in for the game server: the key exchange, the role's loading at entry (with every group's
// login pushes) and the clock (with every group's day change pushes).
using System;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Login : Group
    {
        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Key, (s, m) =>
            {
                s.Read<CG_Key_Msg>(m);
                // b1 = 0 keeps the encoding a bare prefix byte, should the client turn it on.
                s.Send(NetMessageType.GC_Key, new GC_Key_Msg { b1 = 0, pq = 201760, e = 2121, d = 5327 });
            });
            server.On(NetMessageType.CG_Loading_Role, (s, m) =>
            {
                s.Read<CG_Loading_Role_Msg>(m);
                Role role = s.Role;
                s.Send(NetMessageType.GC_Loading_Role, new GC_Loading_Role_Msg { roleInfoBean = role.Info, roleResBean = role.Res, roleWarBean = role.War });
                s.Send(NetMessageType.GC_Load_OpenFunction, new GC_Load_OpenFunction_Msg { openFunctionList = role.OpenFunctions.Select(id => new OpenFunctionBean { openFunctionId = id }).ToList() });
                s.Send(NetMessageType.GC_Load_Newguide, new GC_Load_Newguide_Msg { step = role.GuideStep, detailedStep = role.State<Newguide.Progress>().DetailedStep });
                s.Server.PushLogin(s);
                if (!role.Entered)
                    s.Send(NetMessageType.GC_FirstLogin, new GC_FirstLogin_Msg());
                role.Entered = true;
                s.Send(NetMessageType.GC_Enter_Game, new GC_Enter_Game_Msg());
            });
            server.On(NetMessageType.CG_Sys_GetTime, (s, m) =>
            {
                s.Read<CG_Sys_GetTime_Msg>(m);
                s.Send(NetMessageType.GC_System_Time, new GC_System_Time_Msg { time = new DateTimeOffset(s.Server.Now).ToUnixTimeMilliseconds() });
                s.Server.PushDayChange(s);
                Physical.AtTimeCheck(s);
            });
        }
    }
}

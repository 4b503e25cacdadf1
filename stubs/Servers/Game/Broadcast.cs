// Stand-in for the game server's chat and horns (the client's SystemGCHandler world-out replies and
// its BroadcastGCHandler group): the world and club channels that every role hears, the free sends
// a day (constant freetalknum, renewed at 05:00) and then horn items (constant worldoutid), and the
// scrolling notices: a player's horn post (type 1), the system's notices (type 2) and the red
// packets still open (type 3).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using com.game.module.net;

namespace Servers.Game
{
    public class Broadcast : Group
    {
        public const int World = 0, Club = 1;
        /// <summary>Refusal: no free send left and no horn (ErrorTemplate row).</summary>
        public const int NoHorn = -13414;
        public const int PlayerNotice = 1, SystemNotice = 2, RedPacketNotice = 3;

        public class State
        {
            public int FreeLeft;
            public DateTime Renewed;
        }

        /// <summary>The server's channels: what was said, newest last.</summary>
        public class Channels
        {
            public List<WorldOut> Said = new List<WorldOut>();
        }

        private static readonly ConditionalWeakTable<GameServer, Channels> channels = new ConditionalWeakTable<GameServer, Channels>();
        /// <summary>What the first two other roles have said on the world channel.</summary>
        private static readonly string[] Greetings = { "大家好，一起冲榜吧！", "军团招人，活跃的来！" };

        public static Channels Of(GameServer server) => channels.GetValue(server, s =>
        {
            Channels c = new Channels();
            foreach ((Others other, string line) in Others.Of(s).Zip(Greetings))
                c.Said.Add(Out(other.Info, World, line));
            foreach (Chargefee.Packet packet in Chargefee.Of(s))
                c.Said.Add(Out(packet.Sender, World, string.Empty, packet.Key));
            return c;
        });

        public static WorldOut Out(RoleInfoBean who, int type, string content, long giftKey = 0)
            => new WorldOut { msgtype = type, uid = who.roleKey, image = who.image, vip = who.vipLv, name = who.name, content = content, giftKey = giftKey };

        private static constantTemplateVO Constants(GameServer server) => server.Tables.Rows<constantTemplateVO>().First();

        /// <summary>The role's free sends left today; they are renewed at 05:00.</summary>
        public static int FreeLeft(Role role)
        {
            State state = role.State<State>();
            DateTime day = role.Server.Today;
            if (state.Renewed != day)
            {
                state.Renewed = day;
                state.FreeLeft = Constants(role.Server).freetalknum;
            }
            return state.FreeLeft;
        }

        /// <summary>Says it on a channel: every role that hears the channel gets it with its next reply.</summary>
        public static void Say(GameServer server, WorldOut said, int clubId)
        {
            Of(server).Said.Add(said);
            foreach (Role role in server.Roles.Values.Where(r => said.msgtype == World || r.Info.clubId == clubId))
                role.Push(NetMessageType.GC_WorldOut_Content, new GC_WorldOut_Content_Msg { freeTime = FreeLeft(role), worldOutList = new List<WorldOut> { said } });
        }

        private static GC_WorldOut_Content_Msg Content(Role role) => new GC_WorldOut_Content_Msg
        {
            freeTime = FreeLeft(role),
            worldOutList = Of(role.Server).Said.Where(w => w.msgtype == World || role.Info.clubId > 0).ToList(),
        };

        public override void Register(GameServer server)
        {
            server.AtLogin(s =>
            {
                s.Send(NetMessageType.GC_WorldOut_Content, Content(s.Role));
                long now = s.Server.NowMs;
                s.Send(NetMessageType.GC_Get_BroadcastList, new GC_Get_BroadcastList_Msg
                {
                    broadcastList = Chargefee.Of(s.Server).Where(p => p.Grabs.Count < p.Shares).Select(p => Notice(RedPacketNotice, "Horn_RedPacket_Notice", now, p.Sender.name)).ToList(),
                });
            });
            server.On(NetMessageType.CG_Send_WorldOut, (s, m) =>
            {
                CG_Send_WorldOut_Msg req = s.Read<CG_Send_WorldOut_Msg>(m);
                Role role = s.Role;
                if (req.msgtype == World)
                {
                    if (FreeLeft(role) > 0)
                        role.State<State>().FreeLeft--;
                    else if (!Bag.TakeItem(role, Constants(s.Server).worldoutid, 1))
                    {
                        s.Send(NetMessageType.GC_Send_WorldOut, new GC_Send_WorldOut_Msg { feedback = NoHorn });
                        return;
                    }
                }
                s.Send(NetMessageType.GC_Send_WorldOut, new GC_Send_WorldOut_Msg());
                Say(s.Server, Out(role.Info, req.msgtype, req.content), role.Info.clubId);
                if (req.msgtype == World)
                    Notice(s.Server, PlayerNotice, "Horn_Player_Notice", role.Info.name, req.content);
            });
            // The free sends are told with the channel's content reply (the client reads them there).
            server.On(NetMessageType.CG_Get_FreeTime, (s, m) =>
            {
                s.Read<CG_Get_FreeTime_Msg>(m);
                s.Send(NetMessageType.GC_WorldOut_Content, new GC_WorldOut_Content_Msg { freeTime = FreeLeft(s.Role) });
            });
            // The client asks for its free sends only at login: a new day's are told at the day change.
            server.AtDayChange(s => s.Send(NetMessageType.GC_WorldOut_Content, new GC_WorldOut_Content_Msg { freeTime = FreeLeft(s.Role) }));
            // The client asks for the notices to scroll each hornrequesttime; the system's notices come round each time.
            server.On(NetMessageType.CG_Get_SystemBroadcastList, (s, m) =>
            {
                s.Read<CG_Get_SystemBroadcastList_Msg>(m);
                long now = s.Server.NowMs;
                s.Send(NetMessageType.GC_Get_SystemBroadcastList, new GC_Get_SystemBroadcastList_Msg
                {
                    systemBroadcastList = new List<global::Broadcast> { Notice(SystemNotice, "Horn_System_Notice", now, "5") },
                });
            });
        }

        private static global::Broadcast Notice(int type, string key, long now, params string[] args)
        {
            global::Broadcast notice = new global::Broadcast { type = type, priority = type == PlayerNotice ? 2 : 1, triggerid = key, count = 1, createtime = now, invalidtime = now + 3600 * 1000L };
            notice.paramList.AddRange(args.Select(a => new BroadcastParam { param = a }));
            return notice;
        }

        /// <summary>A notice that scrolls on every role's screen at once (GC_Get_Broadcast).</summary>
        public static void Notice(GameServer server, int type, string key, params string[] args)
        {
            global::Broadcast notice = Notice(type, key, server.NowMs, args);
            foreach (Role role in server.Roles.Values)
                role.Push(NetMessageType.GC_Get_Broadcast, new GC_Get_Broadcast_Msg { broadcastList = notice });
        }
    }
}

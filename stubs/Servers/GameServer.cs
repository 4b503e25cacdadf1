// Stand-in for the game server: /checkLogin, which admits a user the login server signed in (it
// shares the login server's accounts) and turns the wire compression and encoding off, and /hr, the message channel. Each /hr POST holds one request
// message and the CG_Aync_Request trailer; the reply is one block for the request's serial number
// with the answer messages and an acknowledgement of the trailer's serials. Requests are read with
// the game's own CG_*_Msg.Read and replies written with its GC_*_Msg.Write. It keeps one role.
using System;
using System.Collections.Generic;
using com.game.module.net;

namespace Servers
{
    public class GameServer : HttpStandIn
    {
        /// <summary>The role every user of this server plays.</summary>
        public RoleInfoBean Role { get; } = new RoleInfoBean { roleKey = 1, name = "Stand-in", image = 1, lv = 5, curExp = 30 };
        public RoleResBean Resources { get; } = new RoleResBean { diamond = 100, gold = 5000 };
        public RoleWarBean War { get; } = new RoleWarBean { curMapId = 1, curWaveId = 1 };

        /// <summary>The guide step at login: 600 and above means the newbie battle is done.</summary>
        public int GuideStep = 600;

        private int sessions;
        private readonly AccountStore accounts;

        public GameServer(int port, AccountStore accounts) : base(port)
        {
            this.accounts = accounts;
        }

        protected override Reply Handle(string name, Dictionary<string, string> query, byte[] body)
        {
            switch (name)
            {
                case "checkLogin":
                    {
                        string uid = query.TryGetValue("uid", out string u) ? u : string.Empty;
                        string code = query.TryGetValue("usercode", out string c) ? c : string.Empty;
                        AccountStore.Account account;
                        lock (accounts) account = accounts.Admit(uid, code);
                        if (account == null)
                            return Reply.Text(((int)FengBao.Static.EmErrorNotice.PLATFORM_FAIL).ToString());
                        sessions++;
                        // code & uid & usercode & isYK & uniqueId & compress & encode
                        Reply reply = Reply.Text("0&" + uid + "&" + code + "&" + (account.IsGuest ? 1 : 0) + "&" + uid + "&0&0");
                        reply.Headers["Set-Cookie"] = "JSESSIONID=s" + sessions + "; Path=/";
                        return reply;
                    }
                case "hr":
                    return new Reply { Body = Exchange(body) };
                default:
                    return Reply.NotFound();
            }
        }

        /// <summary>One request of the message channel: its answer block.</summary>
        private byte[] Exchange(byte[] request)
        {
            MsgReader reader = new MsgReader(request);
            short serial = reader.readShort();
            reader.readInt();                               // uniqueId
            ushort length = (ushort)reader.readShort();     // counts itself and the id
            short id = reader.readShort();
            MsgReader message = new MsgReader(reader.readBytes((short)(length - 4)));
            reader.readShort();                             // trailer size
            reader.readShort();                             // CG_Aync_Request
            CG_Aync_Request_Msg trailer = new CG_Aync_Request_Msg();
            trailer.Read(reader);

            var replies = new List<KeyValuePair<short, MsgWriter>>();
            void Add(short gcId, Action<MsgWriter> write)
            {
                MsgWriter writer = new MsgWriter();
                write(writer);
                replies.Add(new KeyValuePair<short, MsgWriter>(gcId, writer));
            }

            switch (id)
            {
                case NetMessageType.CG_Key:
                    new CG_Key_Msg().Read(message);
                    // b1 = 0 keeps the encoding a bare prefix byte, should the client turn it on.
                    Add(NetMessageType.GC_Key, w => new GC_Key_Msg { feedback = 1000, b1 = 0, pq = 201760, e = 2121, d = 5327 }.Write(w));
                    break;
                case NetMessageType.CG_Loading_Role:
                    new CG_Loading_Role_Msg().Read(message);
                    Add(NetMessageType.GC_Loading_Role, w => new GC_Loading_Role_Msg { feedback = 1000, roleInfoBean = Role, roleResBean = Resources, roleWarBean = War }.Write(w));
                    Add(NetMessageType.GC_Load_OpenFunction, w => new GC_Load_OpenFunction_Msg { feedback = 1000 }.Write(w));
                    Add(NetMessageType.GC_Load_Newguide, w => new GC_Load_Newguide_Msg { feedback = 1000, step = GuideStep }.Write(w));
                    Add(NetMessageType.GC_Enter_Game, w => new GC_Enter_Game_Msg { feedback = 1000 }.Write(w));
                    break;
                case NetMessageType.CG_Sys_GetTime:
                    new CG_Sys_GetTime_Msg().Read(message);
                    Add(NetMessageType.GC_System_Time, w => new GC_System_Time_Msg { feedback = 1000, time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() }.Write(w));
                    break;
            }
            // The acknowledgement lets the client drop the serials it carries in every trailer.
            Add(NetMessageType.GC_Aync_Request, w => new GC_Aync_Request_Msg { feedback = 1000, requestIdList = trailer.requestIdList }.Write(w));

            // Block: serial, message count, then each message as length (4 + body), id, body.
            MsgWriter block = new MsgWriter();
            block.writeShort(serial);
            block.writeByte((byte)replies.Count);
            foreach (var reply in replies)
            {
                byte[] bytes = reply.Value.ms.ToArray();
                block.writeUShort((ushort)(4 + bytes.Length));
                block.writeShort(reply.Key);
                block.writeBytes(bytes);
            }
            return block.ms.ToArray();
        }
    }
}

// Stand-in for the game server: /checkLogin, which admits a user the login server signed in (it
// shares the login server's accounts) and turns the wire compression and encoding off, and /hr, the message channel. Each /hr POST holds one request
// message and the CG_Aync_Request trailer; the reply is one block for the request's serial number
// with the answer messages and an acknowledgement of the trailer's serials. Requests are read with
// the game's own CG_*_Msg.Read and replies written with its GC_*_Msg.Write. It keeps a role per
// account; the answers live in the handler groups of Game/, each registered by request id.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;
using Servers.Game;

namespace Servers
{
    public class GameServer : HttpStandIn
    {
        /// <summary>The designers' tables, read from the bundle the game ships.</summary>
        public Tables Tables { get; } = new Tables();

        /// <summary>Each account's role, by user id, made at the account's first entry.</summary>
        public Dictionary<string, Role> Roles { get; } = new Dictionary<string, Role>();

        /// <summary>The role of the last request: the player's, where one player plays.</summary>
        public Role Role { get; private set; }

        /// <summary>Server setting: new roles start at the guide's first step instead of with it done.</summary>
        public bool NewRolesStartTheGuide;

        /// <summary>Server setting: the level new roles start at (Role.StartLevel when 0).</summary>
        public int NewRolesLevel;

        /// <summary>The server's clock: local time, shifted by ClockShift (a test's setting).</summary>
        public DateTime Now => DateTime.Now + ClockShift;
        public TimeSpan ClockShift;

        /// <summary>The server's clock in Unix milliseconds, as the messages carry times.</summary>
        public long NowMs => new DateTimeOffset(Now).ToUnixTimeMilliseconds();

        /// <summary>The hour the server's day changes, as the client's texts say (Mail_Content_Notice: 服务器将于每日5点刷新次数).</summary>
        public const int DayChangeHour = 5;

        /// <summary>The server's day by its clock, changing at DayChangeHour: every daily limit counts from it.</summary>
        public DateTime Today => Now.AddHours(-DayChangeHour).Date;

        /// <summary>The server's week: the Monday of its day (weekly limits count from it).</summary>
        public DateTime Week => Today.AddDays(-(((int)Today.DayOfWeek + 6) % 7));

        /// <summary>When the server's next day begins.</summary>
        public DateTime NextDay => Today.AddDays(1).AddHours(DayChangeHour);

        private readonly Dictionary<short, Action<Session, MsgReader>> handlers = new Dictionary<short, Action<Session, MsgReader>>();
        private readonly List<Action<Session>> loginPushes = new List<Action<Session>>();
        private readonly List<Action<Session>> dayChangePushes = new List<Action<Session>>();
        private readonly Dictionary<string, string> sessionUsers = new Dictionary<string, string>();
        private int sessions;
        private readonly AccountStore accounts;

        public GameServer(int port, AccountStore accounts) : base(port)
        {
            this.accounts = accounts;
            // Every handler group of this assembly registers its requests.
            foreach (Type type in typeof(Group).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Group)) && !t.IsAbstract).OrderBy(t => t.Name))
                ((Group)Activator.CreateInstance(type)).Register(this);
        }

        /// <summary>Registers the answer to a request id.</summary>
        public void On(short cgId, Action<Session, MsgReader> handler) => handlers.Add(cgId, handler);

        /// <summary>Registers what a group pushes at CG_Loading_Role, for the lists the client never requests.</summary>
        public void AtLogin(Action<Session> push) => loginPushes.Add(push);

        internal void PushLogin(Session session)
        {
            session.Role.State<DaySeen>().Day = Today;
            foreach (Action<Session> push in loginPushes)
                push(session);
        }

        /// <summary>Registers what a group pushes at the client's time check once the server's day has changed: the daily counts the client keeps and does not ask for again by itself.</summary>
        public void AtDayChange(Action<Session> push) => dayChangePushes.Add(push);

        /// <summary>The server's day of the role's last login pushes or day change pushes.</summary>
        private class DaySeen { public DateTime Day; }

        internal void PushDayChange(Session session)
        {
            DaySeen seen = session.Role.State<DaySeen>();
            if (seen.Day == default || seen.Day == Today)
                return;
            seen.Day = Today;
            foreach (Action<Session> push in dayChangePushes)
                push(session);
        }

        /// <summary>The role with that role key, or null (a role not made yet, or another server's).</summary>
        public Role RoleByKey(long roleKey) => Roles.Values.FirstOrDefault(r => r.Info.roleKey == roleKey);

        /// <summary>The account's role, made at its first entry.</summary>
        public Role RoleOf(string uid)
        {
            if (!Roles.TryGetValue(uid, out Role role))
                Roles[uid] = role = new Role(this, long.Parse(uid), NewRolesStartTheGuide);
            return role;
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
                        sessionUsers["s" + sessions] = uid;
                        // code & uid & usercode & isYK & uniqueId & compress & encode
                        Reply reply = Reply.Text("0&" + uid + "&" + code + "&" + (account.IsGuest ? 1 : 0) + "&" + uid + "&0&0");
                        reply.Headers["Set-Cookie"] = "JSESSIONID=s" + sessions + "; Path=/";
                        return reply;
                    }
                case "hr":
                    {
                        int at = Cookie.IndexOf("JSESSIONID=", StringComparison.Ordinal);
                        string session = at < 0 ? string.Empty : Cookie.Substring(at + 11).Split(';')[0].Trim();
                        if (!sessionUsers.TryGetValue(session, out string uid))
                            return new Reply { Status = 403 };
                        return new Reply { Body = Exchange(uid, body) };
                    }
                default:
                    return Reply.NotFound();
            }
        }

        /// <summary>One request of the message channel: its answer block.</summary>
        private byte[] Exchange(string uid, byte[] request)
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

            Role = RoleOf(uid);
            Session s = new Session(this, Role);
            // A request no group answers is only acknowledged.
            if (handlers.TryGetValue(id, out Action<Session, MsgReader> handler))
                handler(s, message);
            // What the role's state pushed since the last request rides on this reply.
            s.Replies.AddRange(Role.TakePushes());
            // The acknowledgement lets the client drop the serials it carries in every trailer.
            s.Send(NetMessageType.GC_Aync_Request, new GC_Aync_Request_Msg { requestIdList = trailer.requestIdList });

            // Block: serial, message count, then each message as length (4 + body), id, body.
            MsgWriter block = new MsgWriter();
            block.writeShort(serial);
            block.writeByte((byte)s.Replies.Count);
            foreach (var reply in s.Replies)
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

// Stand-in for the game server: one request of a role on the message channel, and the answer
// messages that go back with it.
using System.Collections.Generic;
using System.Reflection;
using com.game.module.net;

namespace Servers.Game
{
    public class Session
    {
        public const int Success = 1000;

        public GameServer Server { get; }
        public Role Role { get; }

        internal List<KeyValuePair<short, MsgWriter>> Replies { get; } = new List<KeyValuePair<short, MsgWriter>>();

        internal Session(GameServer server, Role role)
        {
            Server = server;
            Role = role;
        }

        /// <summary>Reads the request with the game's own CG_*_Msg.Read.</summary>
        public T Read<T>(MsgReader message) where T : new()
        {
            T request = new T();
            typeof(T).GetMethod("Read").Invoke(request, new object[] { message });
            return request;
        }

        /// <summary>Answers with a GC_*_Msg; a feedback left 0 is the success code.</summary>
        public void Send(short gcId, object msg) => Replies.Add(new KeyValuePair<short, MsgWriter>(gcId, Write(msg)));

        /// <summary>Writes a GC_*_Msg with its own Write, its feedback the success code unless set.</summary>
        internal static MsgWriter Write(object msg)
        {
            FieldInfo feedback = msg.GetType().GetField("feedback");
            if (feedback != null && (int)feedback.GetValue(msg) == 0)
                feedback.SetValue(msg, Success);
            MsgWriter writer = new MsgWriter();
            msg.GetType().GetMethod("Write").Invoke(msg, new object[] { writer });
            return writer;
        }
    }
}

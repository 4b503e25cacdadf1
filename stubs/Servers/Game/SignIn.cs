// Stand-in for the game server's sign-in (the client's SignInGCHandler group): the 7-day newbie
// calendar, then the 30-day normal and luxury calendars, one sign-in a day by the server's clock,
// the day's Days7/Days30Checkins row given to the role.
using System;
using System.Collections.Generic;
using com.game.module.net;

namespace Servers.Game
{
    public class SignIn : Group
    {
        public const int SevenDays = 1, Normal = 2, Luxury = 3;
        /// <summary>The sign-in's function (its NewFunction row, the daily chore that counts it).</summary>
        public const int FunctionId = 5;
        public const int SignedToday = -2301, RechargeFirst = -2302;

        public class State
        {
            public int Days7, Days30;
            /// <summary>The day of the last sign-in and its calendar.</summary>
            public DateTime Last = DateTime.MinValue;
            public int LastType;
        }

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Show_SignIn, (s, m) =>
            {
                s.Read<CG_Show_SignIn_Msg>(m);
                Show(s);
            });
            // The client asks at its entry into the city only: the day's sign-in would wait for the next.
            server.AtDayChange(s =>
            {
                if (s.Role.OpenFunctions.Contains(FunctionId))
                    Show(s);
            });
            server.On(NetMessageType.CG_SignIn, (s, m) =>
            {
                int type = s.Read<CG_SignIn_Msg>(m).type;
                State st = s.Role.State<State>();
                SignInInfo info = List(st, s.Server.Today).Find(i => i.type == type);
                GC_SignIn_Msg reply = new GC_SignIn_Msg { signInInfo = info ?? new SignInInfo { type = type } };
                if (info == null || info.status == 1)
                    reply.feedback = SignedToday;
                else if (info.status == 3)
                    reply.feedback = RechargeFirst;
                else
                {
                    st.Last = s.Server.Today;
                    st.LastType = type;
                    TaskDaily.Done(s.Role, FunctionId);
                    if (type == SevenDays)
                    {
                        int day = ++st.Days7;
                        Days7CheckinsTemplateVO row = s.Server.Tables.Rows<Days7CheckinsTemplateVO>().Find(r => r.ID == day);
                        if (row != null)
                        {
                            Items.Give(s.Role, row.itemType1, row.itemId1, row.item1);
                            Items.Give(s.Role, row.itemType2, row.itemId2, row.item2);
                            Items.Give(s.Role, row.itemType3, row.itemId3, row.item3);
                        }
                    }
                    else
                    {
                        st.Days30 = st.Days30 % 30 + 1;
                        Days30CheckinsTemplateVO row = s.Server.Tables.Rows<Days30CheckinsTemplateVO>().Find(r => r.ID == st.Days30);
                        if (row != null)
                            Items.Give(s.Role, row.itemType1, row.itemId1, row.item1);
                    }
                    reply.signInInfo = List(st, s.Server.Today).Find(i => i.type == type);
                }
                s.Send(NetMessageType.GC_SignIn, reply);
            });
        }

        private static void Show(Session s) => s.Send(NetMessageType.GC_Show_SignIn, new GC_Show_SignIn_Msg { signInList = List(s.Role.State<State>(), s.Server.Today) });

        /// <summary>
        /// The calendars the role signs on: the 7-day one until its seventh day is signed (and that day
        /// is over), then the 30-day ones. The current day's status: 0 to sign, 1 signed, 3 the luxury
        /// day that waits for a recharge (the billing stand-in pays nothing).
        /// </summary>
        public static List<SignInInfo> List(State st, DateTime day)
        {
            bool today = st.Last == day;
            if (st.Days7 < 7 || (today && st.LastType == SevenDays))
                return new List<SignInInfo> { new SignInInfo { type = SevenDays, progress = today ? st.Days7 : st.Days7 + 1, status = today ? 1 : 0 } };
            int progress = today ? st.Days30 : st.Days30 % 30 + 1;
            return new List<SignInInfo>
            {
                new SignInInfo { type = Normal, progress = progress, status = today ? 1 : 0 },
                new SignInInfo { type = Luxury, progress = progress, status = 3 },
            };
        }
    }
}

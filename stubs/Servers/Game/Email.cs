// Stand-in for the game server's mail (the client's EmailGCHandler group): the role's mailbox, which
// starts with a few mails (a welcome with gold and diamonds, a notice, an arena battle report), read,
// attachments taken into the role (once), and the read mails with nothing left to take deleted.
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Email : Group
    {
        // Mail status as the client's EmMailStatus reads it; update kinds as MailDataCenter reads them.
        public const int Unread = 0, Read = 1, Taken = 2;
        private const int UpdateDelete = 0;
        /// <summary>Refusals: the mail is gone, its attachments are taken already (ErrorTemplate rows).</summary>
        public const int NoSuchMail = -10903, AnnexTaken = -10905;

        public class State
        {
            public List<global::Email> Mails;
            public long NextKey = 1;
        }

        /// <summary>The role's mailbox, with its first mails on first use.</summary>
        public static List<global::Email> Of(Role role)
        {
            State box = role.State<State>();
            if (box.Mails == null)
            {
                box.Mails = new List<global::Email>();
                long now = role.Server.NowMs;
                Send(role, "Mail_Title_Welcome", "Mail_Content_Welcome", now - 2 * 3600 * 1000L, 0, Reward((int)EItemType.Gold, 1, 10000));
                Send(role, "Mail_Title_Notice", "Mail_Content_Notice", now - 26 * 3600 * 1000L, 0);
                // The report of an arena fight that the strongest other role, as the role meets it, started against the role's heroes.
                Others rival = Others.Facing(role, Others.Of(role.Server)[0]);
                long battle = PvpBattle.Store(role, PvpBattle.Fight(role.Server, Arena.SideOf(rival), Arena.SideOf(role, Heroes.Of(role).List)));
                Send(role, "Mail_Title_ArenaReport", "Mail_Content_ArenaReport", now - 10 * 60 * 1000L, battle, new RewardData[0], rival.Info.name);
            }
            return box.Mails;
        }

        public static RewardData Reward(int kind, int id, int count) => new RewardData { rewardKind = kind, rewardId = id, rewardCount = count };

        /// <summary>Puts a mail in the role's box; pushed when the box was already sent.</summary>
        public static global::Email Send(Role role, string title, string content, long time, long battleId, params RewardData[] rewards)
            => Send(role, title, content, time, battleId, rewards, new string[0]);

        public static global::Email Send(Role role, string title, string content, long time, long battleId, RewardData[] rewards, params string[] contentParams)
        {
            State box = role.State<State>();
            global::Email mail = new global::Email { key = box.NextKey++, title = title, content = content, createtime = time, status = Unread, battleinfoid = battleId };
            mail.rewardDataList.AddRange(rewards);
            mail.contentParamList.AddRange(contentParams);
            box.Mails.Add(mail);
            return mail;
        }

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Get_EmailList, (s, m) =>
            {
                s.Read<CG_Get_EmailList_Msg>(m);
                s.Send(NetMessageType.GC_Get_Email_List, new GC_Get_Email_List_Msg { getEmailList = Of(s.Role) });
            });
            server.On(NetMessageType.CG_Read_Email, (s, m) =>
            {
                long key = s.Read<CG_Read_Email_Msg>(m).key;
                global::Email mail = Of(s.Role).FirstOrDefault(e => e.key == key);
                if (mail != null && mail.status == Unread)
                    mail.status = Read;
                s.Send(NetMessageType.GC_Read_Email, new GC_Read_Email_Msg { key = key, feedback = mail == null ? NoSuchMail : 0 });
            });
            server.On(NetMessageType.CG_Receive_Annex, (s, m) =>
            {
                long key = s.Read<CG_Receive_Annex_Msg>(m).key;
                global::Email mail = Of(s.Role).FirstOrDefault(e => e.key == key);
                GC_Receive_Annex_Msg reply = new GC_Receive_Annex_Msg { key = key };
                if (mail == null)
                    reply.feedback = NoSuchMail;
                else if (mail.status == Taken || mail.rewardDataList.Count == 0)
                    reply.feedback = AnnexTaken;
                else
                {
                    mail.status = Taken;
                    foreach (RewardData r in mail.rewardDataList)
                        Items.Give(s.Role, r.rewardKind, r.rewardId, r.rewardCount);
                    reply.rewardDataList = mail.rewardDataList;
                }
                s.Send(NetMessageType.GC_Receive_Annex, reply);
            });
            server.On(NetMessageType.CG_Delete_Email, (s, m) =>
            {
                s.Read<CG_Delete_Email_Msg>(m);
                List<global::Email> box = Of(s.Role);
                List<global::Email> gone = box.Where(e => e.status != Unread && (e.status == Taken || e.rewardDataList.Count == 0)).ToList();
                box.RemoveAll(gone.Contains);
                s.Send(NetMessageType.GC_Delete_Email, new GC_Delete_Email_Msg());
                if (gone.Count > 0)
                    s.Role.Push(NetMessageType.GC_UpDate_Email_List, new GC_UpDate_Email_List_Msg { updateEmailList = gone.Select(e => new global::Email { key = e.key, title = e.title, content = e.content, statusType = UpdateDelete }).ToList() });
            });
        }
    }
}

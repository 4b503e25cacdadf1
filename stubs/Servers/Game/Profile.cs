// Stand-in for the game server's role profile answers (RoleGCHandler group): a random name drawn for
// the naming screen, the rename (free the first time, then at the PlayerRename row's diamond cost;
// a name another role holds, a player's or one of the others', is refused), the avatar change, and a
// guest's binding: the role goes with the account the guest has just registered (an account that has
// a role already is refused).
using System;
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Profile : Group
    {
        /// <summary>Feedback codes the client shows from the Error rows.</summary>
        public const int NameTaken = -1441, NoRenameLeft = -1442, TooFewDiamonds = -1443, AccountHasRole = -1444;

        private static readonly string[] Firsts = { "赵", "钱", "孙", "李", "周", "吴" };
        private static readonly string[] Lasts = { "子龙", "云长", "孟德", "仲谋", "奉先", "伯约" };
        private readonly Random random = new Random(14);

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_ReFreshname, (s, m) =>
            {
                s.Read<CG_ReFreshname_Msg>(m);
                string name;
                do name = Firsts[random.Next(Firsts.Length)] + Lasts[random.Next(Lasts.Length)] + random.Next(100, 1000);
                while (Taken(s, name));
                s.Send(NetMessageType.GC_ReFreshname, new GC_ReFreshname_Msg { name = name });
                // The role's info follows the name: the naming screen reads the rename cost from it.
                s.Role.PushInfo();
            });
            server.On(NetMessageType.CG_Rename, (s, m) =>
            {
                var req = s.Read<CG_Rename_Msg>(m);
                RoleInfoBean info = s.Role.Info;
                var reply = new GC_Rename_Msg { name = req.name };
                PlayerRenameTemplateVO cost = s.Server.Tables.Rows<PlayerRenameTemplateVO>().FirstOrDefault(r => r.num == info.renamecount);
                if (Taken(s, req.name))
                    reply.feedback = NameTaken;
                else if (info.renamecount > 0 && cost == null)
                    reply.feedback = NoRenameLeft;
                else if (info.renamecount > 0 && !s.Role.PayDiamond(cost.cost))
                    reply.feedback = TooFewDiamonds;
                else
                {
                    if (info.renamecount > 0)
                        s.Role.PushRes();
                    info.name = req.name;
                    info.renamecount++;
                    s.Role.PushInfo();
                }
                s.Send(NetMessageType.GC_Rename, reply);
            });
            server.On(NetMessageType.CG_Role_Bind, (s, m) => Bind(s, s.Read<CG_Role_Bind_Msg>(m)));
            server.On(NetMessageType.CG_Change_HeadIcon, (s, m) =>
            {
                var req = s.Read<CG_Change_HeadIcon_Msg>(m);
                s.Role.Info.image = req.headIconId;
                s.Role.PushInfo();
                s.Send(NetMessageType.GC_Change_HeadIcon, new GC_Change_HeadIcon_Msg());
            });
        }

        private static void Bind(Session s, CG_Role_Bind_Msg req)
        {
            string uid = req.bindPassportId.ToString();
            var reply = new GC_Role_Bind_Msg();
            if (s.Server.Roles.ContainsKey(uid))
                reply.feedback = AccountHasRole;
            else
                s.Server.Roles[uid] = s.Role;
            s.Send(NetMessageType.GC_Role_Bind, reply);
        }

        private static bool Taken(Session s, string name)
        {
            return s.Server.Roles.Values.Any(r => r != s.Role && string.Equals(r.Info.name, name, StringComparison.Ordinal))
                || Others.Of(s.Server).Any(o => string.Equals(o.Info.name, name, StringComparison.Ordinal));
        }
    }
}

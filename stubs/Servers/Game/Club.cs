// Stand-in for the game server: the clubs (ClubGCHandler's join, manage and contribution parts). The
// server keeps the clubs: the ones the role creates and a few made at first need whose members are
// the other roles (Others). Creating costs the ClubConstant row's diamonds; each post's rights are the
// Job rows'; a donation is the Offer row's (once a day each), raising the club's exp (levels by the
// Club rows), score and the member's contribution; the score chests are the ClubScore rows.
// Clubs.Of / ClubOf / MemberOf are the API the club boss and club battle parts use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using com.game.module.net;

namespace Servers.Game
{
    public class Club : Group
    {
        /// <summary>Refusals, as the ErrorTemplate rows show them.</summary>
        public const int NameTaken = -2901, NoRight = -2902, DonatedToday = -2903, TooLittle = -2904, Full = -2905, NoSuchClub = -2906, NotReached = -2907, InAClub = -2908;

        public class Member
        {
            public long Uid;
            public string Name;
            public int Image, Lv, Vip, Power;
            public short Title;
            public int Total, Cur, Today;
            public DateTime LastLogin;

            /// <summary>The member as the role meets it: another role at the level and power that Others.Facing gives it, a player as kept.</summary>
            public Member SeenBy(Role role)
            {
                Others other = Others.Get(role.Server, Uid);
                if (other == null)
                    return this;
                Others faced = Others.Facing(role, other);
                Member seen = (Member)MemberwiseClone();
                seen.Lv = faced.Info.lv;
                seen.Power = (int)faced.Power;
                return seen;
            }
        }

        public class Data
        {
            public int Id;
            public string Name, Flag, Notice = string.Empty, Affiche = string.Empty;
            public short Lv = 1;
            public int Exp, Score, Contribute;
            public int LimitCond = ClubDataCenter.ALLOW_ANYONE_ENTER, LimitLv, LimitVip;
            public List<Member> Members = new List<Member>();
            public List<Member> Applicants = new List<Member>();
            public List<LogInfoBean> Log = new List<LogInfoBean>();
            /// <summary>The day the donations and chests below belong to, the offers each member donated that day, the chests opened.</summary>
            public DateTime Day;
            public Dictionary<long, List<int>> Donated = new Dictionary<long, List<int>>();
            public Dictionary<long, List<int>> Opened = new Dictionary<long, List<int>>();
            public Member Of(long uid) => Members.FirstOrDefault(m => m.Uid == uid);
        }

        private static readonly ConditionalWeakTable<GameServer, List<Data>> made = new ConditionalWeakTable<GameServer, List<Data>>();

        private static readonly string[] Firsts = { "青龙", "白虎", "朱雀", "玄武", "麒麟", "凤凰" };
        private static readonly string[] Lasts = { "堂", "门", "帮", "会", "盟", "阁" };
        private readonly Random random = new Random(14);

        /// <summary>The server's clubs: two of the other roles' first, then those created.</summary>
        public static List<Data> Of(GameServer server) => made.GetValue(server, Make);

        public static Data Get(GameServer server, int id) => Of(server).FirstOrDefault(c => c.Id == id);

        /// <summary>The role's club, or null.</summary>
        public static Data ClubOf(Role role) => Get(role.Server, role.Info.clubId);

        /// <summary>The club that has the role of that key as a member, or null.</summary>
        public static Data Having(GameServer server, long roleKey) => Of(server).FirstOrDefault(c => c.Of(roleKey) != null);

        /// <summary>The role as a member of its club, or null.</summary>
        public static Member MemberOf(Role role) => ClubOf(role)?.Of(role.Info.roleKey);

        private static List<Data> Make(GameServer server)
        {
            List<Others> others = Others.Of(server);
            List<Data> clubs = new List<Data>();
            for (int i = 0; i < 2 && i * 3 + 1 < others.Count; i++)
            {
                Data club = new Data { Id = 101 + i, Name = others[i * 3].Info.name + "军团", Flag = others[i * 3].Info.name.Substring(0, 1), LimitCond = i == 0 ? ClubDataCenter.ALLOW_ANYONE_ENTER : ClubDataCenter.NEED_APPLY };
                foreach (Others o in others.Skip(i * 3).Take(2))
                {
                    o.Info.clubId = club.Id;
                    club.Members.Add(new Member { Uid = o.Info.roleKey, Name = o.Info.name, Image = o.Info.image, Lv = o.Info.lv, Vip = o.Info.vipLv, Power = (int)o.Power, Title = club.Members.Count == 0 ? ClubDataCenter.JOB_ZHANGMEN : ClubDataCenter.JOB_DIZI, LastLogin = server.Now });
                }
                clubs.Add(club);
            }
            return clubs;
        }

        /// <summary>The other roles in no club apply to a club that asks for applications and admits their level (as the role that sets the club meets them).</summary>
        private static void OthersApply(Role role, Data c)
        {
            if (c.LimitCond != ClubDataCenter.NEED_APPLY)
                return;
            foreach (Others o in Others.Of(role.Server).Where(o => o.Info.clubId == 0 && Others.Facing(role, o).Info.lv >= c.LimitLv && o.Info.vipLv >= c.LimitVip && c.Applicants.All(a => a.Uid != o.Info.roleKey)))
                c.Applicants.Add(new Member { Uid = o.Info.roleKey, Name = o.Info.name, Image = o.Info.image, Lv = o.Info.lv, Vip = o.Info.vipLv, Power = (int)o.Power, Title = ClubDataCenter.JOB_DIZI, LastLogin = role.Server.Now });
        }

        private static Member NewMember(Role role, short title) => new Member { Uid = role.Info.roleKey, Name = role.Info.name, Image = role.Info.image, Lv = role.Info.lv, Vip = role.Info.vipLv, Title = title, LastLogin = role.Server.Now };

        private static JobTemplateVO Job(Session s, short title) => s.Server.Tables.Rows<JobTemplateVO>().FirstOrDefault(j => j.jobID == title);

        private static ClubTemplateVO Level(Session s, int lv) => s.Server.Tables.Rows<ClubTemplateVO>().FirstOrDefault(r => r.clubLevel == lv);

        private static ClubInfoBean Bean(Session s, Data c) => new ClubInfoBean
        {
            id = c.Id, rank = (short)(Of(s.Server).OrderByDescending(x => x.Lv).ThenByDescending(x => x.Exp).ToList().IndexOf(c) + 1), clubName = c.Name, clubFlag = c.Flag, lv = c.Lv,
            memberNum = (short)c.Members.Count, maxMemberNum = (short)(Level(s, c.Lv)?.clubNum ?? 0), isApply = (short)(c.Applicants.Any(a => a.Uid == s.Role.Info.roleKey) ? 1 : 0),
            clubLimitJoinBean = new ClubLimitJoinBean { limitCond = (short)c.LimitCond, limitLv = (short)c.LimitLv, limitVip = (short)c.LimitVip }
        };

        private static MyClubInfoBean Public(Session s, Data c)
        {
            ClubInfoBean b = Bean(s, c);
            Member lead = c.Members.First(m => m.Title == ClubDataCenter.JOB_ZHANGMEN);
            NewDay(s, c);
            return new MyClubInfoBean
            {
                id = c.Id, rank = b.rank, clubName = c.Name, clubFlag = c.Flag, lv = c.Lv, memberNum = b.memberNum, maxMemberNum = b.maxMemberNum, leadName = lead.Name,
                clubContribute = c.Contribute, clubExp = c.Exp, score = c.Score, contributeNum = c.Donated.Count, leadLastLoginTime = MillisOf(lead.LastLogin), clubLimitJoinBean = b.clubLimitJoinBean
            };
        }

        private static MyInfoBean Mine(Member m) => new MyInfoBean { title = m.Title, totalContribute = m.Total, curContribute = m.Cur };

        private static long MillisOf(DateTime t) => new DateTimeOffset(t).ToUnixTimeMilliseconds();

        /// <summary>A new day clears the day's donations and opened chests.</summary>
        private static void NewDay(Session s, Data c)
        {
            if (c.Day == s.Server.Today)
                return;
            c.Day = s.Server.Today;
            c.Donated.Clear();
            c.Opened.Clear();
            c.Score = 0;
            foreach (Member m in c.Members)
                m.Today = 0;
        }

        /// <summary>The club and member the request's role is in, when it is in that club and its post has the right.</summary>
        private static int Check(Session s, int clubId, Func<JobTemplateVO, int> right, out Data club, out Member me)
        {
            club = ClubOf(s.Role);
            me = club?.Of(s.Role.Info.roleKey);
            if (club == null || club.Id != clubId || me == null)
                return NoSuchClub;
            JobTemplateVO job = Job(s, me.Title);
            return right == null || (job != null && right(job) == 1) ? Session.Success : NoRight;
        }

        /// <summary>As Check, and the member uid is in the club below the role's post.</summary>
        private static int Below(Session s, int clubId, long uid, Func<JobTemplateVO, int> right, out Data club, out Member target)
        {
            int code = Check(s, clubId, right, out club, out Member me);
            target = club?.Of(uid);
            if (code == Session.Success && (target == null || target.Title <= me.Title))
                code = NoRight;
            return code;
        }

        /// <summary>Takes a member out of the club, the server's role or other role it stands for with it.</summary>
        private static void Remove(GameServer server, Data c, Member member)
        {
            c.Members.Remove(member);
            ClubBattle.Leave(server, c, member.Uid);
            Role role = server.RoleByKey(member.Uid);
            if (role != null) role.Info.clubId = 0;
            Others other = Others.Get(server, member.Uid);
            if (other != null) other.Info.clubId = 0;
        }

        /// <summary>Changes the role's spendable contribution (the club shops' currency, Items' ClubContribute) and pushes it.</summary>
        public static void AddContribution(Role role, int count)
        {
            Member me = MemberOf(role);
            if (me == null)
                return;
            me.Cur += count;
            role.Push(NetMessageType.GC_Update_My_Club_Info, new GC_Update_My_Club_Info_Msg { myInfo = Mine(me) });
        }

        private static void PushClub(Session s, Data c)
        {
            s.Role.Push(NetMessageType.GC_Update_Club_Info, new GC_Update_Club_Info_Msg { clubInfo = Public(s, c) });
            Member me = c.Of(s.Role.Info.roleKey);
            if (me != null)
                s.Role.Push(NetMessageType.GC_Update_My_Club_Info, new GC_Update_My_Club_Info_Msg { myInfo = Mine(me) });
        }

        /// <summary>The ClubLog rows' entries: 1 created, 2 joined, 3 left, 4 donated (the Offer row's name); the latest logNumMax are kept.</summary>
        public const int LogCreated = 1, LogJoined = 2, LogLeft = 3, LogDonated = 4;

        public static void AddLog(Role role, Data c, int model, params string[] parameters)
        {
            LogInfoBean log = new LogInfoBean { logTime = MillisOf(role.Server.Now), modelId = model, parameterList = parameters.ToList() };
            c.Log.Add(log);
            int max = role.Server.Tables.Rows<ClubConstantTemplateVO>().First().logNumMax;
            if (c.Log.Count > max)
                c.Log.RemoveRange(0, c.Log.Count - max);
            role.Push(NetMessageType.GC_Update_Club_Log_Info, new GC_Update_Club_Log_Info_Msg { logInfo = log });
        }

        private static void Join(Role role, Data c, short title)
        {
            foreach (Data club in Of(role.Server))
                club.Applicants.RemoveAll(a => a.Uid == role.Info.roleKey);
            c.Members.Add(NewMember(role, title));
            role.Info.clubId = c.Id;
            role.PushInfo();
            AddLog(role, c, title == ClubDataCenter.JOB_ZHANGMEN ? LogCreated : LogJoined, role.Info.name);
        }

        private static void Leave(Role role, Data c)
        {
            c.Members.RemoveAll(m => m.Uid == role.Info.roleKey);
            ClubBattle.Leave(role.Server, c, role.Info.roleKey);
            role.Info.clubId = 0;
            role.PushInfo();
            AddLog(role, c, LogLeft, role.Info.name);
        }

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Get_Club_Id, (s, m) => s.Send(NetMessageType.GC_Get_Club_Id, new GC_Get_Club_Id_Msg { clubId = ClubOf(s.Role)?.Id ?? 0 }));
            server.On(NetMessageType.CG_Get_Club_List, (s, m) =>
            {
                CG_Get_Club_List_Msg req = s.Read<CG_Get_Club_List_Msg>(m);
                List<ClubInfoBean> all = Of(s.Server).Select(c => Bean(s, c)).OrderBy(b => b.rank).ToList();
                s.Send(NetMessageType.GC_Club_List_Info, new GC_Club_List_Info_Msg { page = req.page, clubList = all.Skip((req.page - 1) * req.pageSize).Take(req.pageSize).ToList() });
            });
            server.On(NetMessageType.CG_Search_Club, (s, m) =>
            {
                string name = s.Read<CG_Search_Club_Msg>(m).clumName;
                s.Send(NetMessageType.GC_Search_Club, new GC_Search_Club_Msg { clubList = Of(s.Server).Where(c => c.Name.Contains(name) || c.Id.ToString() == name).Select(c => Bean(s, c)).ToList() });
            });
            server.On(NetMessageType.CG_Show_Club_Info, (s, m) =>
            {
                Data c = Get(s.Server, s.Read<CG_Show_Club_Info_Msg>(m).id);
                if (c == null) { s.Send(NetMessageType.GC_Show_Club_Info, new GC_Show_Club_Info_Msg { feedback = NoSuchClub }); return; }
                MyClubInfoBean p = Public(s, c);
                s.Send(NetMessageType.GC_Show_Club_Info, new GC_Show_Club_Info_Msg { id = c.Id, leadName = p.leadName, notice = c.Notice, rank = p.rank, clubName = c.Name, clubFlag = c.Flag, memberNum = p.memberNum, maxMemberNum = p.maxMemberNum });
            });
            server.On(NetMessageType.CG_Join_Club, (s, m) =>
            {
                Data c = Get(s.Server, s.Read<CG_Join_Club_Msg>(m).id);
                int code = c == null || c.LimitCond == ClubDataCenter.FORBIDDEN_ANYONE_ENTER ? NoSuchClub : ClubOf(s.Role) != null ? InAClub
                    : s.Role.Info.lv < c.LimitLv || s.Role.Info.vipLv < c.LimitVip ? NotReached : c.Members.Count >= (Level(s, c.Lv)?.clubNum ?? 0) ? Full : Session.Success;
                short state = 0;
                if (code == Session.Success && c.LimitCond == ClubDataCenter.ALLOW_ANYONE_ENTER)
                {
                    Join(s.Role, c, ClubDataCenter.JOB_DIZI);
                    state = 1;
                }
                else if (code == Session.Success)
                {
                    if (!c.Applicants.Any(a => a.Uid == s.Role.Info.roleKey))
                        c.Applicants.Add(NewMember(s.Role, ClubDataCenter.JOB_DIZI));
                    state = 2;
                }
                s.Send(NetMessageType.GC_Join_Club, new GC_Join_Club_Msg { feedback = code, state = state, clubId = c?.Id ?? 0 });
            });
            // A random name no club holds, and its first character as the flag.
            server.On(NetMessageType.CG_ReFresh_Club_Name, (s, m) =>
            {
                string name;
                do name = Firsts[random.Next(Firsts.Length)] + Lasts[random.Next(Lasts.Length)] + random.Next(100, 1000);
                while (Of(s.Server).Any(c => c.Name == name));
                s.Send(NetMessageType.GC_ReFresh_Club_Name, new GC_ReFresh_Club_Name_Msg { clubName = name, clubFlag = name.Substring(0, 1) });
            });
            server.On(NetMessageType.CG_Create_Club, (s, m) =>
            {
                CG_Create_Club_Msg req = s.Read<CG_Create_Club_Msg>(m);
                ClubConstantTemplateVO row = s.Server.Tables.Rows<ClubConstantTemplateVO>().First();
                int code = ClubOf(s.Role) != null ? InAClub : string.IsNullOrEmpty(req.clumName) || Of(s.Server).Any(c => c.Name == req.clumName) ? NameTaken
                    : s.Role.Info.lv < row.createLv && s.Role.Info.vipLv < row.createVip ? NotReached : !s.Role.PayDiamond(row.createMoney) ? TooLittle : Session.Success;
                Data club = null;
                if (code == Session.Success)
                {
                    club = new Data { Id = Of(s.Server).Max(c => c.Id) + 1, Name = req.clumName, Flag = req.clubFlag, LimitCond = req.limitCond, LimitLv = req.limitLv, LimitVip = req.limitVipLv, Day = s.Server.Today };
                    Of(s.Server).Add(club);
                    Join(s.Role, club, ClubDataCenter.JOB_ZHANGMEN);
                    OthersApply(s.Role, club);
                    s.Role.PushRes();
                }
                s.Send(NetMessageType.GC_Create_Club, new GC_Create_Club_Msg { feedback = code, clubId = club?.Id ?? 0 });
            });
            server.On(NetMessageType.CG_Enter_Club, (s, m) =>
            {
                int code = Check(s, s.Read<CG_Enter_Club_Msg>(m).clubId, null, out Data c, out Member me);
                if (code == Session.Success)
                {
                    me.LastLogin = s.Server.Now;
                    s.Send(NetMessageType.GC_Load_Club_Info, new GC_Load_Club_Info_Msg { isAffiche = 1, clubInfo = Public(s, c), myInfo = Mine(me), noticeInfo = new NoticeInfoBean { notice = c.Notice, affiche = c.Affiche } });
                    s.Send(NetMessageType.GC_Load_Club_Log_Info, new GC_Load_Club_Log_Info_Msg { logInfoList = c.Log });
                    ClubGift.Load(s, c);
                }
                s.Send(NetMessageType.GC_Enter_Club, new GC_Enter_Club_Msg { feedback = code });
            });
            server.On(NetMessageType.CG_Out_Club, (s, m) => s.Send(NetMessageType.GC_Out_Club, new GC_Out_Club_Msg()));
            server.On(NetMessageType.CG_Get_Club_Member_Info, (s, m) =>
            {
                int code = Check(s, s.Read<CG_Get_Club_Member_Info_Msg>(m).clubId, null, out Data c, out Member me);
                if (c != null)
                    PushClub(s, c);
                s.Send(NetMessageType.GC_Get_Club_Member_Info, new GC_Get_Club_Member_Info_Msg
                {
                    feedback = code,
                    clubMemberList = c == null ? new List<ClubMemberInfoBean>() : c.Members.Select(x => x.SeenBy(s.Role)).Select(x => new ClubMemberInfoBean
                    {
                        uid = x.Uid, headIcon = x.Image, roleName = x.Name, roleLv = x.Lv, vipLv = x.Vip, title = x.Title, totalContribute = x.Total, todayContribute = x.Today,
                        lastLoginTime = MillisOf(x.LastLogin), isOnline = (short)(x == me ? 1 : 0), fightPower = x.Power
                    }).ToList()
                });
            });
            server.On(NetMessageType.CG_Get_Apply_Info, (s, m) =>
            {
                int code = Check(s, s.Read<CG_Get_Apply_Info_Msg>(m).clubId, null, out Data c, out Member me);
                if (c != null)
                    PushClub(s, c);
                s.Send(NetMessageType.GC_Get_Apply_Info, new GC_Get_Apply_Info_Msg
                {
                    feedback = code,
                    applyMemberList = c == null ? new List<ApplyMemberInfoBean>() : c.Applicants.Select(x => x.SeenBy(s.Role)).Select(x => new ApplyMemberInfoBean { uid = x.Uid, headIcon = x.Image, roleName = x.Name, roleLv = x.Lv, vipLv = x.Vip, fightPower = x.Power }).ToList()
                });
            });
            server.On(NetMessageType.CG_Modify_Club_Affiche, (s, m) =>
            {
                CG_Modify_Club_Affiche_Msg req = s.Read<CG_Modify_Club_Affiche_Msg>(m);
                int code = Check(s, req.clubId, j => j.notice, out Data c, out Member me);
                if (code == Session.Success && string.IsNullOrEmpty(req.affiche))
                    code = NotReached;
                if (code == Session.Success)
                {
                    c.Affiche = req.affiche;
                    s.Role.Push(NetMessageType.GC_Update_Club_Notice_Info, new GC_Update_Club_Notice_Info_Msg { noticeInfo = new NoticeInfoBean { notice = c.Notice, affiche = c.Affiche } });
                }
                s.Send(NetMessageType.GC_Modify_Club_Affiche, new GC_Modify_Club_Affiche_Msg { feedback = code });
            });
            server.On(NetMessageType.CG_Modify_Club_Notice, (s, m) =>
            {
                CG_Modify_Club_Notice_Msg req = s.Read<CG_Modify_Club_Notice_Msg>(m);
                int code = Check(s, req.clubId, j => j.declaration, out Data c, out Member me);
                if (code == Session.Success)
                {
                    c.Notice = req.notice;
                    s.Role.Push(NetMessageType.GC_Update_Club_Notice_Info, new GC_Update_Club_Notice_Info_Msg { noticeInfo = new NoticeInfoBean { notice = c.Notice, affiche = c.Affiche } });
                }
                s.Send(NetMessageType.GC_Modify_Club_Notice, new GC_Modify_Club_Notice_Msg { feedback = code });
            });
            server.On(NetMessageType.CG_Modify_Club_Apply, (s, m) =>
            {
                CG_Modify_Club_Apply_Msg req = s.Read<CG_Modify_Club_Apply_Msg>(m);
                int code = Check(s, req.clubId, j => j.setup, out Data c, out Member me);
                if (code == Session.Success)
                {
                    c.LimitCond = req.limitCond;
                    c.LimitLv = req.limitLv;
                    c.LimitVip = req.limitVip;
                    OthersApply(s.Role, c);
                    PushClub(s, c);
                }
                s.Send(NetMessageType.GC_Modify_Club_Apply, new GC_Modify_Club_Apply_Msg { feedback = code, clubLimitJoinBean = c == null ? new ClubLimitJoinBean() : Bean(s, c).clubLimitJoinBean });
            });
            server.On(NetMessageType.CG_Get_Contribute_State, (s, m) =>
            {
                int code = Check(s, s.Read<CG_Get_Contribute_State_Msg>(m).clubId, null, out Data c, out Member me);
                if (c != null)
                    PushClub(s, c);
                s.Send(NetMessageType.GC_Get_Contribute_State, new GC_Get_Contribute_State_Msg
                {
                    feedback = code, scoreLv = c?.Lv ?? 0,
                    rewardScoreIdList = c != null && c.Opened.TryGetValue(s.Role.Info.roleKey, out List<int> opened) ? opened.ToList() : new List<int>(),
                    contributeFinishIdList = c != null && c.Donated.TryGetValue(s.Role.Info.roleKey, out List<int> done) ? done.ToList() : new List<int>()
                });
            });
            server.On(NetMessageType.CG_Contribution, (s, m) =>
            {
                CG_Contribution_Msg req = s.Read<CG_Contribution_Msg>(m);
                int code = Check(s, req.clubId, null, out Data c, out Member me);
                OfferTemplateVO row = s.Server.Tables.Rows<OfferTemplateVO>().FirstOrDefault(r => r.offerID == req.contributeId);
                if (code == Session.Success)
                {
                    NewDay(s, c);
                    List<int> done = c.Donated.TryGetValue(me.Uid, out List<int> d) ? d : new List<int>();
                    code = row == null ? NoSuchClub : done.Contains(row.offerID) ? DonatedToday : s.Role.Info.vipLv < row.vipLevel ? NotReached
                        : !Items.Take(s.Role, row.itemType, row.itemID, row.itemNum) ? TooLittle : Session.Success;
                    if (code == Session.Success)
                    {
                        done.Add(row.offerID);
                        AddLog(s.Role, c, LogDonated, me.Name, row.nameID);
                        c.Donated[me.Uid] = done;
                        me.Total += row.ownOffer;
                        me.Cur += row.ownOffer;
                        me.Today += row.ownOffer;
                        c.Contribute += row.clubOffer;
                        c.Score += row.score;
                        c.Exp += row.clubExp;
                        for (ClubTemplateVO lv = Level(s, c.Lv); lv != null && c.Exp >= lv.clubExp && Level(s, c.Lv + 1) != null; lv = Level(s, c.Lv))
                        {
                            c.Exp -= lv.clubExp;
                            c.Lv++;
                        }
                        PushClub(s, c);
                    }
                }
                s.Send(NetMessageType.GC_Contribution, new GC_Contribution_Msg { feedback = code, contributeId = req.contributeId });
            });
            server.On(NetMessageType.CG_Get_Score_Reward, (s, m) =>
            {
                CG_Get_Score_Reward_Msg req = s.Read<CG_Get_Score_Reward_Msg>(m);
                int code = Check(s, req.clubId, null, out Data c, out Member me);
                ClubScoreTemplateVO row = s.Server.Tables.Rows<ClubScoreTemplateVO>().FirstOrDefault(r => r.scoreID == req.scoreId);
                if (code == Session.Success)
                {
                    NewDay(s, c);
                    List<int> opened = c.Opened.TryGetValue(me.Uid, out List<int> o) ? o : new List<int>();
                    code = row == null || opened.Contains(row.scoreID) || c.Score < row.scoreGrade ? NotReached : Session.Success;
                    if (code == Session.Success)
                    {
                        opened.Add(row.scoreID);
                        c.Opened[me.Uid] = opened;
                        for (int i = 1; i <= 4; i++)
                        {
                            int num = (int)typeof(ClubScoreTemplateVO).GetField("rewardNum" + i).GetValue(row);
                            if (num > 0)
                                Items.Give(s.Role, (int)typeof(ClubScoreTemplateVO).GetField("rewardType" + i).GetValue(row), (int)typeof(ClubScoreTemplateVO).GetField("rewardID" + i).GetValue(row), num);
                        }
                    }
                }
                s.Send(NetMessageType.GC_Get_Score_Reward, new GC_Get_Score_Reward_Msg { feedback = code, scoreId = req.scoreId });
            });
            server.On(NetMessageType.CG_Modify_Club_Name, (s, m) =>
            {
                CG_Modify_Club_Name_Msg req = s.Read<CG_Modify_Club_Name_Msg>(m);
                int code = Check(s, req.clubId, j => j.updateName, out Data c, out Member me);
                if (code == Session.Success && (string.IsNullOrEmpty(req.clubName) || Of(s.Server).Any(x => x != c && x.Name == req.clubName)))
                    code = NameTaken;
                if (code == Session.Success && !s.Role.PayDiamond(s.Server.Tables.Rows<ClubConstantTemplateVO>().First().costMoney))
                    code = TooLittle;
                if (code == Session.Success)
                {
                    c.Name = req.clubName;
                    c.Flag = req.clubFlag;
                    s.Role.PushRes();
                    PushClub(s, c);
                }
                s.Send(NetMessageType.GC_Modify_Club_Name, new GC_Modify_Club_Name_Msg { feedback = code });
            });
            server.On(NetMessageType.CG_Accept_Apply, (s, m) =>
            {
                CG_Accept_Apply_Msg req = s.Read<CG_Accept_Apply_Msg>(m);
                int code = Check(s, req.clubId, j => j.agree, out Data c, out Member me);
                Member applicant = c?.Applicants.FirstOrDefault(a => a.Uid == req.uid);
                int state = 0;
                if (code == Session.Success && applicant == null)
                    code = NoSuchClub;
                else if (code == Session.Success && c.Members.Count >= (Level(s, c.Lv)?.clubNum ?? 0))
                    code = Full;
                else if (code == Session.Success)
                {
                    c.Applicants.Remove(applicant);
                    Role role = s.Server.RoleByKey(req.uid);
                    Others other = Others.Get(s.Server, req.uid);
                    if ((role?.Info.clubId ?? other?.Info.clubId ?? 0) != 0)
                        state = 1;
                    else
                    {
                        c.Members.Add(applicant);
                        if (role != null) role.Info.clubId = c.Id;
                        if (other != null) other.Info.clubId = c.Id;
                        AddLog(s.Role, c, LogJoined, applicant.Name);
                    }
                }
                s.Send(NetMessageType.GC_Accept_Apply, new GC_Accept_Apply_Msg { feedback = code, uid = req.uid, applyState = state });
            });
            server.On(NetMessageType.CG_Reject_Apply, (s, m) =>
            {
                CG_Reject_Apply_Msg req = s.Read<CG_Reject_Apply_Msg>(m);
                int code = Check(s, req.clubId, j => j.refuse, out Data c, out Member me);
                if (code == Session.Success)
                    c.Applicants.RemoveAll(a => req.uidList.Contains(a.Uid));
                s.Send(NetMessageType.GC_Reject_Apply, new GC_Reject_Apply_Msg { feedback = code });
            });
            // The posts' changes: the target must be a member below the one who acts (a lower title number is higher).
            server.On(NetMessageType.CG_Evict_Club, (s, m) =>
            {
                CG_Evict_Club_Msg req = s.Read<CG_Evict_Club_Msg>(m);
                int code = Below(s, req.clubId, req.uid, j => j.expel, out Data c, out Member target);
                if (code == Session.Success)
                {
                    Remove(s.Server, c, target);
                    AddLog(s.Role, c, LogLeft, target.Name);
                }
                s.Send(NetMessageType.GC_Evict_Club, new GC_Evict_Club_Msg { feedback = code, uid = req.uid });
            });
            server.On(NetMessageType.CG_Appoint_ViceLead, (s, m) =>
            {
                CG_Appoint_ViceLead_Msg req = s.Read<CG_Appoint_ViceLead_Msg>(m);
                int code = Below(s, req.clubId, req.uid, j => j.appoint, out Data c, out Member target);
                if (code == Session.Success && c.Members.Count(x => x.Title == ClubDataCenter.JOB_FUZHANGLAO) >= s.Server.Tables.Rows<ClubConstantTemplateVO>().First().deputyHeadCount)
                    code = Full;
                if (code == Session.Success)
                    target.Title = ClubDataCenter.JOB_FUZHANGLAO;
                s.Send(NetMessageType.GC_Appoint_ViceLead, new GC_Appoint_ViceLead_Msg { feedback = code });
            });
            server.On(NetMessageType.CG_Cancle_ViceLead, (s, m) =>
            {
                CG_Cancle_ViceLead_Msg req = s.Read<CG_Cancle_ViceLead_Msg>(m);
                int code = Below(s, req.clubId, req.uid, j => j.demotion, out Data c, out Member target);
                if (code == Session.Success && target.Title != ClubDataCenter.JOB_FUZHANGLAO)
                    code = NoRight;
                if (code == Session.Success)
                    target.Title = ClubDataCenter.JOB_DIZI;
                s.Send(NetMessageType.GC_Cancle_ViceLead, new GC_Cancle_ViceLead_Msg { feedback = code });
            });
            server.On(NetMessageType.CG_Abdicate_Club, (s, m) =>
            {
                CG_Abdicate_Club_Msg req = s.Read<CG_Abdicate_Club_Msg>(m);
                int code = Below(s, req.clubId, req.uid, j => j.demise, out Data c, out Member target);
                if (code == Session.Success)
                {
                    Member me = c.Of(s.Role.Info.roleKey);
                    me.Title = target.Title;
                    target.Title = ClubDataCenter.JOB_ZHANGMEN;
                    PushClub(s, c);
                }
                s.Send(NetMessageType.GC_Abdicate_Club, new GC_Abdicate_Club_Msg { feedback = code, uid = req.uid });
            });
            server.On(NetMessageType.CG_Replace_Lead, (s, m) =>
            {
                int code = Check(s, s.Read<CG_Replace_Lead_Msg>(m).clubId, j => j.replace, out Data c, out Member me);
                Member lead = c?.Members.FirstOrDefault(x => x.Title == ClubDataCenter.JOB_ZHANGMEN);
                JobTemplateVO job = me == null ? null : Job(s, me.Title);
                if (code == Session.Success && (s.Server.Now - lead.LastLogin).TotalHours < job.replacetime)
                    code = NotReached;
                if (code == Session.Success && !s.Role.PayDiamond(s.Server.Tables.Rows<ClubConstantTemplateVO>().First().createMoney))
                    code = TooLittle;
                if (code == Session.Success)
                {
                    lead.Title = me.Title;
                    me.Title = ClubDataCenter.JOB_ZHANGMEN;
                    s.Role.PushRes();
                    PushClub(s, c);
                }
                s.Send(NetMessageType.GC_Replace_Lead, new GC_Replace_Lead_Msg { feedback = code, uid = s.Role.Info.roleKey });
            });
            server.On(NetMessageType.CG_Quit_Club, (s, m) =>
            {
                int code = Check(s, s.Read<CG_Quit_Club_Msg>(m).clubId, j => j.exit, out Data c, out Member me);
                if (code == Session.Success)
                    Leave(s.Role, c);
                s.Send(NetMessageType.GC_Quit_Club, new GC_Quit_Club_Msg { feedback = code });
            });
            server.On(NetMessageType.CG_Dissolve_Club, (s, m) =>
            {
                int code = Check(s, s.Read<CG_Dissolve_Club_Msg>(m).clubId, j => j.dissolution, out Data c, out Member me);
                if (code == Session.Success && c.Members.Count > 1)
                    code = NoRight;
                if (code == Session.Success)
                {
                    Leave(s.Role, c);
                    Of(s.Server).Remove(c);
                }
                s.Send(NetMessageType.GC_Dissolve_Club, new GC_Dissolve_Club_Msg { feedback = code });
            });
        }
    }
}

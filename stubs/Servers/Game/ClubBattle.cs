// Stand-in for the game server's club battle (the client's ClubBattleGCHandler group): the castles of
// the club's fight level (the ClubBattle rows of that level), the heroes the members lend them (one a
// member, for the ClubLevel row's helpCost gold; the other roles in the club lend their strongest that
// the battle engine can post, at first need), moved up and down by a post with the Job row's changeHero right. The ClubConstant row's
// battleTime to closeTime (ms of the day, the server's clock) are the fighting hours; before them the
// members lend. In them a member whose hero helps a castle fights its PVE wave (the row's PVELevelID)
// with the castle's heroes on the client's battle engine, which reports it (CG_War_Report, that War
// hands here): a win is the member's pass, and PVELevelCount passes open the castle's PVP boss (the
// row's PVPBossID hero, PVPBossRatio times its row's stats), fought as a replayed PvP fight by the
// member's lineup of the castle's heroes. A member has clubBattleNum challenges a day on its castle,
// more bought for clubBattleCost diamonds; inspiring costs the ClubInspirePVP rows' diamonds, as many
// times as the VIP row's clubInspire. The clubs rank by the level they have opened. The ClubLevel row
// rewards a PVE win (awardWin) and each boss challenge (awardPass); the first club on the server to take
// a castle of a level is its first kill (its name and lord on every club's entrance at that level), and
// the member whose challenge took it gets the row's firstPassAward. A member who leaves takes its hero
// out of the battle (GC_Club_Help_Hero_Delete to the members).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using com.game.module.net;

namespace Servers.Game
{
    public class ClubBattle : Group
    {
        /// <summary>Refusals, ErrorTemplate codes the client shows.</summary>
        public const int NoChallenges = -5701, NotNow = -5702, NotYours = -5703, TooLittle = -5704, NoRight = -5705, Full = -5706, InspiredOut = -5707;

        /// <summary>The battle's status as ClubBattleDataCenter reads it.</summary>
        public const int Prepare = 1, Fighting = 2;

        /// <summary>The idle castle: heroes lent and taken down (UIClubFbHelpHeroPanel's pool).</summary>
        public const int Idle = 0;

        public class Fb
        {
            public DateTime Day;
            public int OpenLevel = 1, SelectLevel = 1, FightLevel = 1;
            public Dictionary<long, ClubHeroHelpInfo> Helps = new Dictionary<long, ClubHeroHelpInfo>();
            /// <summary>Each castle's boss hp left (once its PVE is complete), each member's damage to it and the hp its latest challenge left.</summary>
            public Dictionary<int, long> BossHp = new Dictionary<int, long>();
            public Dictionary<int, Dictionary<long, long>> Damage = new Dictionary<int, Dictionary<long, long>>();
            public Dictionary<(int, long), long> LeftAt = new Dictionary<(int, long), long>();
        }

        public class State
        {
            public DateTime Day;
            public int Used, Bought, Inspired;
            public Dictionary<int, List<HeroXYInfo>> Pve = new Dictionary<int, List<HeroXYInfo>>();
            public Dictionary<int, List<HeroXYInfo>> Pvp = new Dictionary<int, List<HeroXYInfo>>();
        }

        private static readonly ConditionalWeakTable<GameServer, Dictionary<int, Fb>> clubs = new ConditionalWeakTable<GameServer, Dictionary<int, Fb>>();

        /// <summary>Each level's first kill on the server.</summary>
        private static readonly ConditionalWeakTable<GameServer, Dictionary<int, GC_Club_Battle_FirstKill_Msg>> firstKills = new ConditionalWeakTable<GameServer, Dictionary<int, GC_Club_Battle_FirstKill_Msg>>();

        private static GC_Club_Battle_FirstKill_Msg FirstKill(GameServer server, int level)
            => firstKills.GetOrCreateValue(server).GetValueOrDefault(level) ?? new GC_Club_Battle_FirstKill_Msg { clubName = string.Empty, clubLordName = string.Empty };

        private static ClubConstantTemplateVO Const(GameServer server) => server.Tables.Rows<ClubConstantTemplateVO>().First();

        public static int Status(GameServer server)
        {
            ClubConstantTemplateVO c = Const(server);
            double ms = server.Now.TimeOfDay.TotalMilliseconds;
            return ms >= c.battleTime && ms < c.closeTime ? Fighting : Prepare;
        }

        /// <summary>The club's battle of the day; the other roles in it lend their heroes at first need.</summary>
        public static Fb Of(GameServer server, Club.Data club)
        {
            Dictionary<int, Fb> all = clubs.GetOrCreateValue(server);
            if (!all.TryGetValue(club.Id, out Fb fb))
            {
                all[club.Id] = fb = new Fb();
                List<ClubBattleTemplateVO> castles = Castles(server, fb);
                foreach (Others o in club.Members.Select(m => Others.Get(server, m.Uid)).Where(o => o != null && o.Lineup.Any(Fights(server))))
                    fb.Helps[o.Info.roleKey] = new ClubHeroHelpInfo
                    {
                        rolekey = o.Info.roleKey, roleName = o.Info.name, heroDetailed = Lent(server, o.Lineup.Where(Fights(server)).OrderByDescending(h => h.fightPower).First()),
                        castleId = castles.Count == 0 ? Idle : castles[fb.Helps.Count % castles.Count].castleID,
                    };
            }
            if (fb.Day != server.Today)
            {
                fb.Day = server.Today;
                fb.FightLevel = fb.SelectLevel;
                fb.BossHp.Clear();
                fb.Damage.Clear();
                fb.LeftAt.Clear();
                foreach (ClubHeroHelpInfo h in fb.Helps.Values)
                    h.isComplete = 0;
            }
            return fb;
        }

        /// <summary>A hero the battle engine can post: its row has an active skill.</summary>
        private static Func<HeroAttributeBean, bool> Fights(GameServer server) => h => server.Tables.Rows<HeroTemplateVO>().Any(r => r.heroID == h.heroId && r.skill1 > 0);

        /// <summary>Another role's hero as it fights in the castle: its stats, the rest of its row's (speed, hit, ...) and its row's skills.</summary>
        private static HeroAttributeBean Lent(GameServer server, HeroAttributeBean h)
        {
            HeroTemplateVO row = server.Tables.Rows<HeroTemplateVO>().First(r => r.heroID == h.heroId);
            HeroAttributeBean bean = new HeroAttributeBean
            {
                key = h.key, heroId = h.heroId, lv = h.lv, traitLv = h.traitLv, fightPower = h.fightPower, attack = h.attack, hp = h.hp, armor = h.armor, magicResistance = h.magicResistance,
                attackSpeed = row.attackSpeed, hit = row.hit, dodge = row.dodge, crit = row.crit, critDamage = row.critDamage, tenacity = row.tenacity, block = row.block, storm = row.storm, finishFateIds = string.Empty,
            };
            foreach (int skill in new[] { row.skill1, row.skill2, row.skill3, row.skill4 }.Where(id => id > 0))
                bean.heroSkillList.Add(new HeroSkill { key = h.key, skillId = skill, lv = 1 });
            return bean;
        }

        /// <summary>A lent hero as the role meets it: another role's at its share of the role's power (Others.Facing of that role lending the one hero).</summary>
        private static ClubHeroHelpInfo Seen(Role role, ClubHeroHelpInfo h) => Others.Get(role.Server, h.rolekey) is Others o
            ? new ClubHeroHelpInfo { rolekey = h.rolekey, roleName = h.roleName, castleId = h.castleId, isComplete = h.isComplete, heroDetailed = Lent(role.Server, Others.Facing(role, new Others { Info = o.Info, Lineup = { h.heroDetailed } }).Lineup[0]) } : h;

        public static State Of(Role role)
        {
            State st = role.State<State>();
            if (st.Day != role.Server.Today)
            {
                st.Day = role.Server.Today;
                st.Used = st.Bought = st.Inspired = 0;
            }
            return st;
        }

        private static List<ClubBattleTemplateVO> Castles(GameServer server, Fb fb) => server.Tables.Rows<ClubBattleTemplateVO>().Where(r => r.level == fb.FightLevel).OrderBy(r => r.castleID).ToList();

        private static ClubLevelTemplateVO Level(GameServer server, int level) => server.Tables.Rows<ClubLevelTemplateVO>().FirstOrDefault(r => r.levelID == level);

        /// <summary>Gives the level row's three rewards of that name (awardWin, awardPass, firstPassAward: its ID, Type and Num 1 to 3) and lists them.</summary>
        private static void Award(Role role, ClubLevelTemplateVO level, string name, RewardsInfo into)
        {
            for (int i = 1; level != null && i <= 3; i++)
            {
                int Field(string part) => (int)typeof(ClubLevelTemplateVO).GetField(name + part + i).GetValue(level);
                if (Field("Num") <= 0)
                    continue;
                Items.Give(role, Field("Type"), Field("ID"), Field("Num"));
                into.rewardDataList.Add(new RewardData { rewardKind = Field("Type"), rewardId = Field("ID"), rewardCount = Field("Num") });
            }
        }

        private static int Left(Role role) => Const(role.Server).clubBattleNum + Of(role).Bought - Of(role).Used;

        private static bool PveDone(Fb fb, ClubBattleTemplateVO row) => fb.Helps.Values.Count(h => h.castleId == row.castleID && h.isComplete == 1) >= row.PVELevelCount;

        private static bool Killed(Fb fb, ClubBattleTemplateVO row) => fb.BossHp.TryGetValue(row.castleID, out long hp) && hp <= 0;

        /// <summary>The castle's boss: its hero row at the row's level count, its stats times the row's ratio (per cent).</summary>
        private static HeroAttributeBean Boss(GameServer server, ClubBattleTemplateVO row)
        {
            HeroTemplateVO hero = server.Tables.Rows<HeroTemplateVO>().FirstOrDefault(h => h.heroID == row.PVPBossID);
            int lv = Math.Max(1, row.PVPLevelCount);
            return new HeroAttributeBean
            {
                key = row.castleID, heroId = row.PVPBossID, lv = (short)lv, traitLv = 1, finishFateIds = string.Empty,
                hp = (hero?.hp ?? 1) * lv * row.PVPBossRatio / 100, attack = (hero?.attack ?? 1) * lv * row.PVPBossRatio / 100, armor = (hero?.armor ?? 0) * lv * row.PVPBossRatio / 100,
            };
        }

        private static List<ClubBattlePvpRankInfo> Ranks(GameServer server, Fb fb, ClubBattleTemplateVO row)
        {
            long max = Math.Max(1, Boss(server, row).hp);
            int rank = 0;
            return (fb.Damage.TryGetValue(row.castleID, out var d) ? d : new Dictionary<long, long>()).OrderByDescending(x => x.Value)
                .Select(x => new ClubBattlePvpRankInfo { rolekey = x.Key, roleName = fb.Helps.TryGetValue(x.Key, out var h) ? h.roleName : string.Empty, rank = ++rank, percentageHp = (int)((fb.LeftAt[(row.castleID, x.Key)] * 100 + max - 1) / max) }).ToList();
        }

        private static ClubCastleInfo Castle(Role role, Fb fb, ClubBattleTemplateVO row)
        {
            State st = Of(role);
            ClubHeroHelpInfo mine = fb.Helps.GetValueOrDefault(role.Info.roleKey);
            bool helps = mine != null && mine.castleId == row.castleID;
            return new ClubCastleInfo
            {
                castleId = row.castleID, isHelp = (byte)(helps ? 1 : 0), challenge = (byte)Math.Max(0, Left(role)), isFinishPve = (byte)(helps && mine.isComplete == 1 ? 1 : 0),
                isCompletePve = (byte)(PveDone(fb, row) ? 1 : 0), waveId = row.PVELevelID, isFinishPvp = (byte)(Killed(fb, row) ? 1 : 0), isCompletePvP = (byte)(Killed(fb, row) ? 1 : 0),
                bossId = row.PVPBossID, heroXYInfoPveList = st.Pve.GetValueOrDefault(row.castleID) ?? new List<HeroXYInfo>(),
                heroXYInfoPvpList = st.Pvp.GetValueOrDefault(row.castleID) ?? new List<HeroXYInfo>(), clubBattleRPvpRankInfoList = Ranks(role.Server, fb, row),
            };
        }

        private static void SendInspire(Session s) => s.Send(NetMessageType.GC_Club_Battle_Inspire, new GC_Club_Battle_Inspire_Msg { clubHeroInspireInfo = new ClubHeroInspireInfo { rolekey = s.Role.Info.roleKey, inspireCount = Of(s.Role).Inspired } });

        private static void SendCastles(Session s, Fb fb) => s.Send(NetMessageType.GC_Club_Enter_Battle, new GC_Club_Enter_Battle_Msg { clubCastleInfoList = Castles(s.Server, fb).Select(r => Castle(s.Role, fb, r)).ToList() });

        /// <summary>The role's club and its battle, when the request names the role's club.</summary>
        private static Fb Mine(Session s, int clubId, out Club.Data club)
        {
            club = Club.ClubOf(s.Role);
            return club == null || club.Id != clubId ? null : Of(s.Server, club);
        }

        private static bool Right(Session s, Func<JobTemplateVO, int> right)
        {
            Club.Member me = Club.MemberOf(s.Role);
            JobTemplateVO job = me == null ? null : s.Server.Tables.Rows<JobTemplateVO>().FirstOrDefault(j => j.jobID == me.Title);
            return job != null && right(job) == 1;
        }

        private static ClubHeroHelpChangeInfo Change(ClubHeroHelpInfo h) => new ClubHeroHelpChangeInfo { rolekey = h.rolekey, castleId = h.castleId, isComplete = h.isComplete };

        /// <summary>Moves a lent hero to another castle (up from the idle pool, or down to it).</summary>
        private static void Move(Session s, long roleKey, int from, int to)
        {
            Fb fb = Mine(s, s.Role.Info.clubId, out Club.Data club);
            ClubHeroHelpInfo h = fb?.Helps.GetValueOrDefault(roleKey);
            int code = fb == null || h == null || h.castleId != from ? NotYours : !Right(s, j => j.changeHero) ? NoRight : Status(s.Server) == Fighting ? NotNow
                : to != Idle && fb.Helps.Values.Count(x => x.castleId == to) >= Const(s.Server).helpNum ? Full : Session.Success;
            var msg = new GC_Club_Help_Hero_Update_Msg { feedback = code };
            if (code == Session.Success)
            {
                h.castleId = to;
                msg.clubHeroHelpChangeList.Add(Change(h));
            }
            s.Send(NetMessageType.GC_Club_Help_Hero_Update, msg);
        }

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Club_Enter_Battle, (s, m) =>
            {
                Fb fb = Mine(s, s.Read<CG_Club_Enter_Battle_Msg>(m).clubId, out Club.Data club);
                if (fb == null)
                {
                    s.Send(NetMessageType.GC_Club_Enter_Battle, new GC_Club_Enter_Battle_Msg { feedback = NotYours });
                    return;
                }
                s.Send(NetMessageType.GC_Club_Battle_Status, new GC_Club_Battle_Status_Msg { status = Status(s.Server) });
                s.Send(NetMessageType.GC_Club_Level_Info, new GC_Club_Level_Info_Msg { openLevel = fb.OpenLevel, activeLevel = fb.FightLevel, selectLevel = fb.SelectLevel });
                s.Send(NetMessageType.GC_Club_HeroHelpList_Show, new GC_Club_HeroHelpList_Show_Msg { clubHeroHelpInfoList = fb.Helps.Values.Select(h => Seen(s.Role, h)).ToList() });
                SendInspire(s);
                // The helping members' inspires (the other roles never inspire).
                s.Send(NetMessageType.GC_Club_Battle_InspireList, new GC_Club_Battle_InspireList_Msg { clubHeroInspireInfoList = fb.Helps.Keys.Select(k => new ClubHeroInspireInfo { rolekey = k, inspireCount = s.Server.RoleByKey(k) is Role r ? Of(r).Inspired : 0 }).ToList() });
                s.Send(NetMessageType.GC_Club_Battle_FirstKill, FirstKill(s.Server, fb.FightLevel));
                SendCastles(s, fb);
            });
            server.On(NetMessageType.CG_Club_Battle_Status, (s, m) =>
            {
                // A castle tap asks only this; the boss panel it opens reads the role's inspire handed with it (a payload is handed on once).
                SendInspire(s);
                s.Send(NetMessageType.GC_Club_Battle_Status, new GC_Club_Battle_Status_Msg { status = Status(s.Server) });
            });
            server.On(NetMessageType.CG_Club_Get_Help_Hero, (s, m) =>
            {
                CG_Club_Get_Help_Hero_Msg req = s.Read<CG_Club_Get_Help_Hero_Msg>(m);
                ClubHeroHelpInfo h = Mine(s, req.clubId, out Club.Data club)?.Helps.GetValueOrDefault(req.rolekey) is ClubHeroHelpInfo lent ? Seen(s.Role, lent) : null;
                s.Send(NetMessageType.GC_Club_Help_Hero, new GC_Club_Help_Hero_Msg { feedback = h == null ? NotYours : 0, clubHeroHelpInfo = h ?? new ClubHeroHelpInfo { roleName = string.Empty, heroDetailed = new HeroAttributeBean { finishFateIds = string.Empty } } });
            });
            server.On(NetMessageType.CG_Club_Help_Hero, (s, m) =>
            {
                CG_Club_Help_Hero_Msg req = s.Read<CG_Club_Help_Hero_Msg>(m);
                Fb fb = Mine(s, req.clubId, out Club.Data club);
                HeroAttributeBean hero = Heroes.Of(s.Role).List.FirstOrDefault(h => h.heroId == req.heroId);
                int code = fb == null || hero == null || !Castles(s.Server, fb).Any(r => r.castleID == req.castleId) ? NotYours : fb.Helps.ContainsKey(s.Role.Info.roleKey) ? NoRight
                    : Status(s.Server) == Fighting ? NotNow : fb.Helps.Values.Count(x => x.castleId == req.castleId) >= Const(s.Server).helpNum ? Full
                    : !s.Role.PayGold(Level(s.Server, fb.FightLevel)?.helpCost ?? 0) ? TooLittle : Session.Success;
                ClubHeroHelpInfo mine = new ClubHeroHelpInfo { rolekey = s.Role.Info.roleKey, roleName = s.Role.Info.name, castleId = req.castleId, heroDetailed = hero };
                if (code == Session.Success)
                {
                    fb.Helps[mine.rolekey] = mine;
                    s.Role.PushRes();
                }
                s.Send(NetMessageType.GC_Club_Help_Hero, new GC_Club_Help_Hero_Msg { feedback = code, clubHeroHelpInfo = code == Session.Success ? mine : new ClubHeroHelpInfo { roleName = string.Empty, heroDetailed = new HeroAttributeBean { finishFateIds = string.Empty } } });
                if (code == Session.Success)
                    SendCastles(s, fb);
            });
            server.On(NetMessageType.CG_Club_Help_Hero_Up, (s, m) =>
            {
                CG_Club_Help_Hero_Up_Msg req = s.Read<CG_Club_Help_Hero_Up_Msg>(m);
                Move(s, req.rolekey, Idle, req.castleId);
            });
            server.On(NetMessageType.CG_Club_Help_Hero_Down, (s, m) =>
            {
                CG_Club_Help_Hero_Down_Msg req = s.Read<CG_Club_Help_Hero_Down_Msg>(m);
                Move(s, req.rolekey, req.castleId, Idle);
            });
            server.On(NetMessageType.CG_Club_Battle_Pve_HeroIn, (s, m) =>
            {
                CG_Club_Battle_Pve_HeroIn_Msg req = s.Read<CG_Club_Battle_Pve_HeroIn_Msg>(m);
                Post(s, req.clubId, req.castleId, req.HeroXYInfoList, Of(s.Role).Pve, (int)eClubInstanceHeroBoutType.PVE);
            });
            server.On(NetMessageType.CG_Club_Battle_Pvp_HeroIn, (s, m) =>
            {
                CG_Club_Battle_Pvp_HeroIn_Msg req = s.Read<CG_Club_Battle_Pvp_HeroIn_Msg>(m);
                Post(s, req.clubId, req.castleId, req.HeroXYInfoList, Of(s.Role).Pvp, (int)eClubInstanceHeroBoutType.PVP);
            });
            Register2(server);
        }

        private static void Register2(GameServer server)
        {
            server.On(NetMessageType.CG_Club_BuyChallenge_Info, (s, m) =>
            {
                CG_Club_BuyChallenge_Info_Msg req = s.Read<CG_Club_BuyChallenge_Info_Msg>(m);
                Fb fb = Mine(s, req.clubId, out Club.Data club);
                int code = fb == null || fb.Helps.GetValueOrDefault(s.Role.Info.roleKey)?.castleId != req.castleId ? NotYours : !s.Role.PayDiamond(Const(s.Server).clubBattleCost) ? TooLittle : Session.Success;
                if (code == Session.Success)
                {
                    Of(s.Role).Bought++;
                    s.Role.PushRes();
                }
                s.Send(NetMessageType.GC_Club_BuyChallenge_Info, new GC_Club_BuyChallenge_Info_Msg { feedback = code, castleId = req.castleId, challenge = (byte)Math.Max(0, Left(s.Role)) });
            });
            server.On(NetMessageType.CG_Club_Battle_Inspire, (s, m) =>
            {
                Fb fb = Mine(s, s.Read<CG_Club_Battle_Inspire_Msg>(m).clubId, out Club.Data club);
                State st = Of(s.Role);
                ClubInspirePVPTemplateVO row = s.Server.Tables.Rows<ClubInspirePVPTemplateVO>().FirstOrDefault(r => r.id == st.Inspired + 1);
                VipPrivilegeTemplateVO vip = s.Server.Tables.Rows<VipPrivilegeTemplateVO>().FirstOrDefault(r => r.ID == s.Role.Info.vipLv + 1);
                int code = fb == null ? NotYours : row == null || st.Inspired >= (vip?.clubInspire ?? 0) ? InspiredOut : !s.Role.PayDiamond(row.cost) ? TooLittle : Session.Success;
                if (code == Session.Success)
                {
                    st.Inspired++;
                    s.Role.PushRes();
                }
                s.Send(NetMessageType.GC_Club_Battle_Inspire, new GC_Club_Battle_Inspire_Msg { feedback = code, clubHeroInspireInfo = new ClubHeroInspireInfo { rolekey = s.Role.Info.roleKey, inspireCount = st.Inspired } });
            });
            server.On(NetMessageType.CG_Club_Battle_Challenge, (s, m) =>
            {
                CG_Club_Battle_Challenge_Msg req = s.Read<CG_Club_Battle_Challenge_Msg>(m);
                Fb fb = Mine(s, req.clubId, out Club.Data club);
                ClubBattleTemplateVO row = fb == null || fb.Helps.GetValueOrDefault(s.Role.Info.roleKey)?.castleId != req.castleId ? null : Castles(s.Server, fb).FirstOrDefault(r => r.castleID == req.castleId);
                List<HeroAttributeBean> lineup = (Of(s.Role).Pvp.GetValueOrDefault(req.castleId) ?? new List<HeroXYInfo>()).Select(x => fb.Helps.GetValueOrDefault(x.key)).Where(h => h?.castleId == req.castleId).Select(h => Seen(s.Role, h).heroDetailed).ToList();
                int code = row == null || !PveDone(fb, row) || Killed(fb, row) || lineup.Count == 0 ? NotYours : Status(s.Server) != Fighting ? NotNow : Left(s.Role) <= 0 ? NoChallenges : Session.Success;
                s.Send(NetMessageType.GC_Club_Battle_Challenge, new GC_Club_Battle_Challenge_Msg { feedback = code, castleId = req.castleId, clubWaveType = req.clubWaveType });
                if (code != Session.Success)
                    return;
                Of(s.Role).Used++;
                // Inspiring raises the lineup's attack by the row's attribute (per 10000).
                int bonus = s.Server.Tables.Rows<ClubInspirePVPTemplateVO>().FirstOrDefault(r => r.id == Of(s.Role).Inspired)?.attribute ?? 0;
                List<HeroAttributeBean> fighters = lineup.Select(h => new HeroAttributeBean { key = h.key, heroId = h.heroId, lv = h.lv, traitLv = h.traitLv, hp = h.hp, attack = h.attack * (10000 + bonus) / 10000, armor = h.armor, crit = h.crit, critDamage = h.critDamage, fightPower = h.fightPower, finishFateIds = string.Empty }).ToList();
                HeroAttributeBean boss = Boss(s.Server, row);
                boss.hp = (int)fb.BossHp[row.castleID];
                HeroTemplateVO hero = s.Server.Tables.Rows<HeroTemplateVO>().FirstOrDefault(h => h.heroID == row.PVPBossID);
                GC_PVP_Battle_Msg record = PvpBattle.Fight(s.Server, Arena.SideOf(s.Role, fighters), new PvpSide { Key = row.castleID, Name = hero?.nameType ?? string.Empty, Level = boss.lv, Heroes = { boss } });
                long hurt = Math.Min(boss.hp, record.battleInfoList.SelectMany(b => b.roundInfoList).Where(r => (r.attackType & (PvpBattle.DefendRound | PvpBattle.InitRound)) == 0).Sum(r => -r.enemyDamagehp));
                fb.BossHp[row.castleID] -= hurt;
                if (!fb.Damage.ContainsKey(row.castleID))
                    fb.Damage[row.castleID] = new Dictionary<long, long>();
                fb.Damage[row.castleID][s.Role.Info.roleKey] = fb.Damage[row.castleID].GetValueOrDefault(s.Role.Info.roleKey) + hurt;
                fb.LeftAt[(row.castleID, s.Role.Info.roleKey)] = fb.BossHp[row.castleID];
                if (Castles(s.Server, fb).All(r => Killed(fb, r)) && Level(s.Server, fb.FightLevel + 1) != null)
                    fb.OpenLevel = Math.Max(fb.OpenLevel, fb.FightLevel + 1);
                var end = new GC_War_End_Msg { win = Killed(fb, row) ? 1 : 0, num = 1, RewardsList = { new RewardsInfo() } };
                Award(s.Role, Level(s.Server, fb.FightLevel), "awardPass", end.RewardsList[0]);
                if (Killed(fb, row) && !firstKills.GetOrCreateValue(s.Server).ContainsKey(fb.FightLevel))
                {
                    firstKills.GetOrCreateValue(s.Server)[fb.FightLevel] = new GC_Club_Battle_FirstKill_Msg { clubName = club.Name, clubLordName = club.Members.FirstOrDefault(x => x.Title == ClubDataCenter.JOB_ZHANGMEN)?.Name ?? string.Empty };
                    Award(s.Role, Level(s.Server, fb.FightLevel), "firstPassAward", end.RewardsList[0]);
                    s.Send(NetMessageType.GC_Club_Battle_FirstKill, FirstKill(s.Server, fb.FightLevel));
                }
                s.Send(NetMessageType.GC_War_End, end);
                s.Send(NetMessageType.GC_Club_Pvp_Rank, new GC_Club_Pvp_Rank_Msg { clubId = club.Id, castleId = row.castleID, clubBattleRPvpRankInfoList = Ranks(s.Server, fb, row) });
                SendCastles(s, fb);
                s.Send(NetMessageType.GC_PVP_Battle, record);
            });
            server.On(NetMessageType.CG_Club_Battle_Rank, (s, m) =>
            {
                s.Read<CG_Club_Battle_Rank_Msg>(m);
                int rank = 0;
                s.Send(NetMessageType.GC_Club_Battle_Rank, new GC_Club_Battle_Rank_Msg
                {
                    clubBattleRankInfoList = Club.Of(s.Server).Select(c => (c, fb: Of(s.Server, c))).OrderByDescending(t => t.fb.OpenLevel).ThenByDescending(t => t.c.Lv)
                        .Select(t => new ClubBattleRankInfo { clubId = t.c.Id, clubName = t.c.Name, clubLordName = t.c.Members.FirstOrDefault(x => x.Title == ClubDataCenter.JOB_ZHANGMEN)?.Name ?? string.Empty, clubPeopleNum = t.c.Members.Count, level = t.c.Lv, progress = t.fb.OpenLevel, rank = ++rank }).ToList()
                });
            });
            server.On(NetMessageType.CG_Club_Level_Info, (s, m) =>
            {
                CG_Club_Level_Info_Msg req = s.Read<CG_Club_Level_Info_Msg>(m);
                Fb fb = Mine(s, req.clubId, out Club.Data club);
                int code = fb == null || req.selectLevel > fb.OpenLevel || Level(s.Server, req.selectLevel) == null ? NotYours : !Right(s, j => j.chooseCopy) ? NoRight : Session.Success;
                if (code == Session.Success)
                    fb.SelectLevel = req.selectLevel;
                s.Send(NetMessageType.GC_Club_Level_Info, new GC_Club_Level_Info_Msg { feedback = code, openLevel = fb?.OpenLevel ?? 0, activeLevel = fb?.FightLevel ?? 0, selectLevel = fb?.SelectLevel ?? 0 });
            });
        }

        /// <summary>A member out of the club takes its lent hero out of the battle; the members see it go.</summary>
        public static void Leave(GameServer server, Club.Data club, long roleKey)
        {
            if (clubs.GetOrCreateValue(server).TryGetValue(club.Id, out Fb fb) && fb.Helps.Remove(roleKey))
                foreach (Club.Member m in club.Members)
                    server.RoleByKey(m.Uid)?.Push(NetMessageType.GC_Club_Help_Hero_Delete, new GC_Club_Help_Hero_Delete_Msg { rolekey = roleKey });
        }

        /// <summary>Keeps the role's posting of its castle's heroes.</summary>
        private static void Post(Session s, int clubId, int castleId, List<HeroXYInfo> list, Dictionary<int, List<HeroXYInfo>> into, int type)
        {
            Fb fb = Mine(s, clubId, out Club.Data club);
            int code = fb == null || fb.Helps.GetValueOrDefault(s.Role.Info.roleKey)?.castleId != castleId
                || list.Any(x => fb.Helps.GetValueOrDefault(x.key)?.castleId != castleId) ? NotYours : Session.Success;
            if (code == Session.Success)
                into[castleId] = list;
            s.Send(NetMessageType.GC_Club_Battle_HeroIn, new GC_Club_Battle_HeroIn_Msg { feedback = code, castleId = castleId, clubWaveType = type });
        }

        /// <summary>
        /// The report of a castle's PVE wave (War hands CG_War_Report here first): false when the wave is
        /// not the castle the role's hero helps. The fight must be in the hours, with a challenge left and
        /// the castle's heroes only; a win (the end point's heart left) is the role's pass, rewarded by the
        /// level row's win awards.
        /// </summary>
        public static bool Report(Session s, CG_War_Report_Msg req)
        {
            Club.Data club = Club.ClubOf(s.Role);
            Fb fb = club == null ? null : Of(s.Server, club);
            ClubHeroHelpInfo mine = fb?.Helps.GetValueOrDefault(s.Role.Info.roleKey);
            int waveId = req.warReportInfo.waveId;
            ClubBattleTemplateVO row = mine == null ? null : Castles(s.Server, fb).FirstOrDefault(r => r.castleID == mine.castleId && r.PVELevelID == waveId);
            if (row == null)
                return false;
            var report = new GC_War_Report_Msg { waveId = waveId };
            if (Status(s.Server) != Fighting || PveDone(fb, row) || Left(s.Role) <= 0
                || req.warReportHeroList.Any(h => fb.Helps.GetValueOrDefault(h.roleKey)?.castleId != row.castleID || fb.Helps[h.roleKey].heroDetailed.heroId != h.heroId))
            {
                report.feedback = Left(s.Role) <= 0 ? NoChallenges : NotNow;
                s.Send(NetMessageType.GC_War_Report, report);
                return true;
            }
            s.Send(NetMessageType.GC_War_Report, report);
            Of(s.Role).Used++;
            var end = new GC_War_End_Msg { waveId = waveId, win = req.ep > 0 ? 1 : 0, num = 1 };
            end.RewardsList.Add(new RewardsInfo());
            if (end.win == 1)
            {
                end.star = 1;
                mine.isComplete = 1;
                if (PveDone(fb, row))
                    fb.BossHp[row.castleID] = Boss(s.Server, row).hp;
                Award(s.Role, Level(s.Server, fb.FightLevel), "awardWin", end.RewardsList[0]);
                s.Send(NetMessageType.GC_Club_Help_Hero_Update, new GC_Club_Help_Hero_Update_Msg { clubHeroHelpChangeList = { Change(mine) } });
            }
            SendCastles(s, fb);
            s.Send(NetMessageType.GC_War_End, end);
            return true;
        }
    }
}

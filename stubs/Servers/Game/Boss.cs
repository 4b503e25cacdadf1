// Stand-in for the game server's world boss (the client's BossGCHandler group): one boss a day per
// server, the first WorldBoss row's, with the hp that the server keeps and each role's damage; it is
// out between the constant row's opening and closing hours (the server's local time) while it lives.
// An attack (CG_Boss_battle) is a PvpBattle fight of the role's arena lineup against the boss's hero
// row with the boss's attack and its hp left; the damage comes off the boss and pays a tenth of it in
// gold (GC_Boss_battle_reward), the killing blow also the constant row's kill gift (lastkill 0, as the client reads it; 1 for any other blow). Attempts
// a day are the constant row's, more bought (CG_Buy_BattleCount) up to the VIP row's count at the
// WorldBossBuy rows' prices. The ranking (CG_Get_BossRanking) is by damage, type 1 today's, type 2 the
// last day's. The other roles attack it too through its hours (OthersAttack), so it falls by the close.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using com.game.module.net;

namespace Servers.Game
{
    public class Boss : Group
    {
        /// <summary>Refusals (ErrorTemplate rows): the boss is not out, no attempts left, no more to buy, too few diamonds.</summary>
        public const int NotOut = -2706, NoAttempts = -2707, NoMoreToBuy = -2708, NoDiamonds = -2709;

        /// <summary>The day's boss: its hp and the damage each role dealt.</summary>
        public class Day
        {
            public DateTime Date;
            public long MaxHp, Hp;
            public Dictionary<long, long> Hurt = new Dictionary<long, long>();
            public List<BossRole> LastRanking = new List<BossRole>();
        }

        /// <summary>The role's attempts that day.</summary>
        public class Attempts
        {
            public DateTime Date;
            public int Used, Bought;
        }

        private static readonly ConditionalWeakTable<GameServer, Day> days = new ConditionalWeakTable<GameServer, Day>();

        /// <summary>Today's boss of the server (a new day brings it back at full hp).</summary>
        public static Day Today(GameServer server)
        {
            Day day = days.GetValue(server, s => new Day());
            if (day.Date != server.Today)
            {
                day.LastRanking = Ranking(server, day);
                day.Date = server.Today;
                day.MaxHp = day.Hp = Row(server)?.hp ?? 0;
                day.Hurt.Clear();
            }
            constantTemplateVO c = server.Tables.Rows<constantTemplateVO>().FirstOrDefault();
            if (c != null)
                day.Hp = OthersAttack(server, c.worldBossOpenTimeHour, c.worldBossCloseTimeHour, day.MaxHp, day.Hp, Others.Of(server).Select(o => o.Info.roleKey).ToList(), day.Hurt, null);
            return day;
        }

        /// <summary>
        /// The other roles' attacks on a boss up to the server's time: through the boss's hours they bring
        /// its hp down to the share of the hours left (none at the close), the damage of each minute the
        /// next other role's in turn (its hurt and its attacks counted). What the players dealt comes
        /// first, so a player's blow late in the hours can fall the boss. Gives the hp left.
        /// </summary>
        public static long OthersAttack(GameServer server, int openHour, int closeHour, long maxHp, long hp, List<long> others, Dictionary<long, long> hurt, Dictionary<long, int> dares)
        {
            double hours = (closeHour - openHour) * 3600.0;
            double done = Math.Min(hours, Math.Max(0, (server.Now - server.Today.AddHours(openHour)).TotalSeconds));
            long left = (long)(maxHp * (hours - done) / Math.Max(1, hours));
            if (others.Count == 0 || hp <= left || done <= 0)
                return hp;
            long other = others[(int)(done / 60) % others.Count];
            hurt[other] = (hurt.TryGetValue(other, out long before) ? before : 0) + hp - left;
            if (dares != null)
                dares[other] = (dares.TryGetValue(other, out int n) ? n : 0) + 1;
            return left;
        }

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_Get_BossList, (s, m) =>
            {
                s.Read<CG_Get_BossList_Msg>(m);
                s.Send(NetMessageType.GC_Get_BossList, Info(s.Role));
            });
            server.On(NetMessageType.CG_Get_BossRanking, (s, m) =>
            {
                CG_Get_BossRanking_Msg req = s.Read<CG_Get_BossRanking_Msg>(m);
                Day day = Today(s.Server);
                s.Send(NetMessageType.GC_Get_BossRanking, new GC_Get_BossRanking_Msg { ranktype = req.ranktype, roleList = req.ranktype == 2 ? day.LastRanking : Ranking(s.Server, day) });
            });
            server.On(NetMessageType.CG_Boss_battle, (s, m) => Attack(s, s.Read<CG_Boss_battle_Msg>(m).key));
            server.On(NetMessageType.CG_Buy_BattleCount, (s, m) =>
            {
                s.Read<CG_Buy_BattleCount_Msg>(m);
                Attempts attempts = AttemptsOf(s.Role);
                WorldBossBuy price = s.Server.Tables.Rows<WorldBossBuy>().FirstOrDefault(r => r.buyNum == attempts.Bought + 1);
                VipPrivilegeTemplateVO vip = s.Server.Tables.Rows<VipPrivilegeTemplateVO>().FirstOrDefault(r => r.ID == s.Role.Info.vipLv + 1);
                int feedback = price == null || vip == null || attempts.Bought >= vip.bossBuyCount ? NoMoreToBuy : !s.Role.PayDiamond(price.price) ? NoDiamonds : 0;
                if (feedback == 0)
                {
                    attempts.Bought++;
                    s.Role.PushRes();
                }
                s.Send(NetMessageType.GC_Buy_BattleCount, new GC_Buy_BattleCount_Msg { feedback = feedback });
                s.Send(NetMessageType.GC_Get_BossList, Info(s.Role));
            });
        }

        private static void Attack(Session s, long key)
        {
            Role role = s.Role;
            Day day = Today(s.Server);
            WorldBossTemplateVO row = Row(s.Server);
            List<HeroAttributeBean> lineup = Arena.LineupOf(role);
            int feedback = row == null || key != row.ID || !IsOut(s.Server, day) ? NotOut : Left(role) <= 0 ? NoAttempts : lineup.Count == 0 ? Arena.NoLineup : 0;
            if (feedback != 0)
            {
                s.Send(NetMessageType.GC_Boss_battle, new GC_Boss_battle_Msg { feedback = feedback });
                s.Send(NetMessageType.GC_Get_BossList, Info(role));
                return;
            }
            AttemptsOf(role).Used++;
            HeroTemplateVO hero = s.Server.Tables.Rows<HeroTemplateVO>().FirstOrDefault(h => h.heroID == row.bossID);
            HeroAttributeBean boss = new HeroAttributeBean { key = row.ID, heroId = row.bossID, lv = 1, traitLv = 1, hp = (int)day.Hp, attack = row.attack, armor = hero?.armor ?? 0, crit = row.crit, critDamage = row.critDamage, finishFateIds = string.Empty };
            PvpSide bossSide = new PvpSide { Key = row.ID, Name = hero?.nameType ?? row.bossName, Level = role.Info.lv, Image = row.headPortrait, Heroes = new List<HeroAttributeBean> { boss } };
            GC_PVP_Battle_Msg record = PvpBattle.Fight(s.Server, Arena.SideOf(role, lineup), bossSide);
            long hurt = Math.Min(day.Hp, record.battleInfoList.SelectMany(b => b.roundInfoList).Where(r => (r.attackType & (PvpBattle.DefendRound | PvpBattle.InitRound)) == 0).Sum(r => -r.enemyDamagehp));
            day.Hp -= hurt;
            day.Hurt[role.Info.roleKey] = (day.Hurt.TryGetValue(role.Info.roleKey, out long before) ? before : 0) + hurt;
            int gold = (int)(hurt / 10);
            Items.Give(role, (int)EItemType.Gold, 0, gold);
            bool kill = hurt > 0 && day.Hp == 0;
            if (kill)
                Items.Give(role, (int)EItemType.GoodieBag, s.Server.Tables.Rows<constantTemplateVO>().First().worldBossKillgift, 1);
            PvpBattle.Store(role, record);
            s.Send(NetMessageType.GC_Boss_battle, new GC_Boss_battle_Msg());
            s.Send(NetMessageType.GC_Boss_battle_reward, new GC_Boss_battle_reward_Msg { gold = gold, hurt = hurt, lastkill = kill ? 0 : 1 });
            s.Send(NetMessageType.GC_Get_BossList, Info(role));
            s.Send(NetMessageType.GC_PVP_Battle, record);
        }

        private static WorldBossTemplateVO Row(GameServer server) => server.Tables.Rows<WorldBossTemplateVO>().FirstOrDefault();

        private static bool IsOut(GameServer server, Day day)
        {
            constantTemplateVO c = server.Tables.Rows<constantTemplateVO>().FirstOrDefault();
            int hour = server.Now.Hour;
            return c != null && day.Hp > 0 && c.worldBossOpenTimeHour <= hour && hour < c.worldBossCloseTimeHour;
        }

        private static Attempts AttemptsOf(Role role)
        {
            Attempts attempts = role.State<Attempts>();
            if (attempts.Date != role.Server.Today)
            {
                attempts.Date = role.Server.Today;
                attempts.Used = attempts.Bought = 0;
            }
            return attempts;
        }

        /// <summary>The role's attempts left today.</summary>
        public static int Left(Role role) => (role.Server.Tables.Rows<constantTemplateVO>().FirstOrDefault()?.worldBossBattleCount ?? 0) + AttemptsOf(role).Bought - AttemptsOf(role).Used;

        private static GC_Get_BossList_Msg Info(Role role)
        {
            GameServer server = role.Server;
            Day day = Today(server);
            constantTemplateVO c = server.Tables.Rows<constantTemplateVO>().FirstOrDefault();
            List<BossRole> ranking = Ranking(server, day);
            return new GC_Get_BossList_Msg
            {
                key = Row(server)?.ID ?? 0, code = Row(server)?.ID ?? 0, status = IsOut(server, day) ? (int)EmBossOpenStatus.Start : (int)EmBossOpenStatus.PreStart,
                maxhp = Math.Max(1, day.MaxHp), hp = day.Hp, hurt = day.Hurt.TryGetValue(role.Info.roleKey, out long hurt) ? hurt : 0,
                ranking = ranking.FirstOrDefault(r => r.rolekey == role.Info.roleKey)?.ranking ?? 0,
                surplustimes = Left(role), vipbuytimes = AttemptsOf(role).Bought,
                statusexplain = string.Format("{0:00}:00-{1:00}:00", c?.worldBossOpenTimeHour ?? 0, c?.worldBossCloseTimeHour ?? 0),
                buffrole = new BossRole { nickname = string.Empty, clubFlag = string.Empty },
            };
        }

        private static List<BossRole> Ranking(GameServer server, Day day) => day.Hurt.OrderByDescending(h => h.Value).Select((h, i) =>
        {
            RoleInfoBean info = server.RoleByKey(h.Key)?.Info ?? Others.Get(server, h.Key)?.Info;
            return new BossRole { rolekey = h.Key, nickname = info?.name ?? string.Empty, ranking = i + 1, hurt = h.Value, image = info?.image ?? 0, lv = info?.lv ?? 0, vip = info?.vipLv ?? 0, clubFlag = string.Empty };
        }).ToList();
    }
}

// Stand-in for the game server's club boss (the boss part of the client's ClubGCHandler group): each
// club's boss of the day is the clubBoss row of the club's boss level, with the hp that the server
// keeps; it is out between the constant row's clubBoss hours (the server's clock) while it lives, and
// a boss killed brings the next level's row the next day. An attack (CG_CLUBBOSS_DARE) is a PvpBattle
// fight of the role's arena lineup against the boss's hero with the row's attack and the hp left; the
// damage comes off the boss and pays the level's type 1 clubBosskillReward row, the killing blow also
// its type 2 row. Attempts a day are the constant row's clubBossBattleCount, more bought
// (CG_BUY_DARE_NUM) up to clubBossBuyCount at the clubBossBuy rows' prices. The rankings are the
// club's members by damage today and the clubs by boss level and hp left. The club's other members
// (the server's other roles) attack it through its hours as the world boss's do (Boss.OthersAttack).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using com.game.module.net;

namespace Servers.Game
{
    public class ClubBoss : Group
    {
        /// <summary>Refusals (ErrorTemplate rows): the boss is not out, no attempts left, no more to buy, too few diamonds.</summary>
        public const int NotOut = -5301, NoAttempts = -5302, NoMoreToBuy = -5303, NoDiamonds = -5304;

        /// <summary>A club's boss: the day, its level, its hp and each member's damage and attacks that day.</summary>
        public class Boss
        {
            public DateTime Date;
            public int Lv = 1;
            public long MaxHp, Hp;
            public Dictionary<long, long> Hurt = new Dictionary<long, long>();
            public Dictionary<long, int> Dares = new Dictionary<long, int>();
        }

        /// <summary>The role's attempts that day.</summary>
        public class Attempts
        {
            public DateTime Date;
            public int Used, Bought;
        }

        private static readonly ConditionalWeakTable<Club.Data, Boss> bosses = new ConditionalWeakTable<Club.Data, Boss>();

        /// <summary>The club's boss today (a new day brings it back at full hp, the next level's after a kill).</summary>
        public static Boss Of(GameServer server, Club.Data club)
        {
            Boss boss = bosses.GetValue(club, c => new Boss());
            if (boss.Date != server.Today)
            {
                if (boss.Date != default && boss.Hp == 0 && Row(server, boss.Lv + 1) != null)
                    boss.Lv++;
                boss.Date = server.Today;
                clubBossTemplate row = Row(server, boss.Lv);
                boss.MaxHp = boss.Hp = row == null ? 0 : row.hp * row.hpRatio / 10000;
                boss.Hurt.Clear();
                boss.Dares.Clear();
            }
            // The club's other members attack it through its hours too.
            constantTemplateVO c = Constant(server);
            boss.Hp = Game.Boss.OthersAttack(server, c.clubBossOpenTimeHour, c.clubBossCloseTimeHour, boss.MaxHp, boss.Hp, club.Members.Where(m => Others.Get(server, m.Uid) != null).Select(m => m.Uid).ToList(), boss.Hurt, boss.Dares);
            return boss;
        }

        private static clubBossTemplate Row(GameServer server, int lv) => server.Tables.Rows<clubBossTemplate>().FirstOrDefault(r => r.bossLv == lv);

        private static constantTemplateVO Constant(GameServer server) => server.Tables.Rows<constantTemplateVO>().First();

        private static bool IsOut(GameServer server, Boss boss)
        {
            int hour = server.Now.Hour;
            return boss.Hp > 0 && Constant(server).clubBossOpenTimeHour <= hour && hour < Constant(server).clubBossCloseTimeHour;
        }

        public static Attempts AttemptsOf(Role role)
        {
            Attempts attempts = role.State<Attempts>();
            if (attempts.Date != role.Server.Today)
            {
                attempts.Date = role.Server.Today;
                attempts.Used = attempts.Bought = 0;
            }
            return attempts;
        }

        private static int Left(Role role) => Constant(role.Server).clubBossBattleCount + AttemptsOf(role).Bought - AttemptsOf(role).Used;

        private static GC_CLUBBOSS_DATA_Msg Data(Role role, Club.Data club)
        {
            Boss boss = Of(role.Server, club);
            return new GC_CLUBBOSS_DATA_Msg
            {
                buyFreeNum = AttemptsOf(role).Bought, draeNum = AttemptsOf(role).Used, bossId = Row(role.Server, boss.Lv)?.bossID ?? 0, bossLevel = boss.Lv, bossLastHP = boss.Hp,
                hurtTotal = boss.Hurt.TryGetValue(role.Info.roleKey, out long hurt) ? hurt : 0,
                nameList = boss.Hurt.OrderByDescending(h => h.Value).Select(h => club.Of(h.Key)?.Name ?? string.Empty).ToList(),
            };
        }

        /// <summary>The rewards of the level's clubBosskillReward row of that type, given to the role.</summary>
        private static IEnumerable<RewardData> Reward(Role role, int lv, int type)
        {
            clubBosskillRewardTempalte row = role.Server.Tables.Rows<clubBosskillRewardTempalte>().FirstOrDefault(r => r.bossLv == lv && r.type == type);
            for (int i = 1; row != null && i <= 5; i++)
            {
                int kind = (int)typeof(clubBosskillRewardTempalte).GetField("itemType" + i).GetValue(row);
                int id = (int)typeof(clubBosskillRewardTempalte).GetField("itemID" + i).GetValue(row);
                int num = (int)typeof(clubBosskillRewardTempalte).GetField("itemNum" + i).GetValue(row);
                if (kind <= 0)
                    continue;
                Items.Give(role, kind, id, num);
                yield return new RewardData { rewardKind = kind, rewardId = id, rewardCount = num };
            }
        }

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_CLUBBOSS_DATA, (s, m) =>
            {
                Club.Data club = Club.Get(s.Server, s.Read<CG_CLUBBOSS_DATA_Msg>(m).clubId);
                s.Send(NetMessageType.GC_CLUBBOSS_DATA, club == null || club != Club.ClubOf(s.Role) ? new GC_CLUBBOSS_DATA_Msg { feedback = Club.NoSuchClub } : Data(s.Role, club));
            });
            server.On(NetMessageType.CG_CLUBBOSS_DARE, (s, m) =>
            {
                CG_CLUBBOSS_DARE_Msg req = s.Read<CG_CLUBBOSS_DARE_Msg>(m);
                Role role = s.Role;
                Club.Data club = Club.ClubOf(role);
                Boss boss = club == null ? null : Of(s.Server, club);
                clubBossTemplate row = boss == null ? null : Row(s.Server, boss.Lv);
                List<HeroAttributeBean> lineup = Arena.LineupOf(role);
                int feedback = row == null || club.Id != req.clubId || row.bossID != req.bossId || !IsOut(s.Server, boss) ? NotOut : Left(role) <= 0 ? NoAttempts : lineup.Count == 0 ? Arena.NoLineup : 0;
                if (feedback != 0)
                {
                    s.Send(NetMessageType.GC_CLUBBOSS_DARE, new GC_CLUBBOSS_DARE_Msg { feedback = feedback, bossId = req.bossId, canDareNum = Math.Max(0, Left(role)), bossLastHP = boss?.Hp ?? 0 });
                    return;
                }
                AttemptsOf(role).Used++;
                HeroTemplateVO hero = s.Server.Tables.Rows<HeroTemplateVO>().FirstOrDefault(h => h.heroID == row.bossID);
                HeroAttributeBean bossHero = new HeroAttributeBean { key = row.ID, heroId = row.bossID, lv = 1, traitLv = 1, hp = (int)boss.Hp, attack = row.attack, armor = hero?.armor ?? 0, crit = row.crit, critDamage = row.critDamage, finishFateIds = string.Empty };
                PvpSide bossSide = new PvpSide { Key = row.ID, Name = row.bossNameId, Level = row.bossLv, Image = row.headPortrait, Heroes = new List<HeroAttributeBean> { bossHero } };
                GC_PVP_Battle_Msg record = PvpBattle.Fight(s.Server, Arena.SideOf(role, lineup), bossSide);
                long hurt = Math.Min(boss.Hp, record.battleInfoList.SelectMany(b => b.roundInfoList).Where(r => (r.attackType & (PvpBattle.DefendRound | PvpBattle.InitRound)) == 0).Sum(r => -r.enemyDamagehp));
                boss.Hp -= hurt;
                boss.Hurt[role.Info.roleKey] = (boss.Hurt.TryGetValue(role.Info.roleKey, out long before) ? before : 0) + hurt;
                boss.Dares[role.Info.roleKey] = (boss.Dares.TryGetValue(role.Info.roleKey, out int dares) ? dares : 0) + 1;
                List<RewardData> rewards = Reward(role, boss.Lv, 1).ToList();
                if (hurt > 0 && boss.Hp == 0)
                    rewards.AddRange(Reward(role, boss.Lv, 2));
                PvpBattle.Store(role, record);
                s.Send(NetMessageType.GC_CLUBBOSS_DARE, new GC_CLUBBOSS_DARE_Msg { bossId = row.bossID, canDareNum = Left(role), bossLastHP = boss.Hp, hurt = hurt, rewardList = rewards });
                s.Send(NetMessageType.GC_PVP_Battle, record);
            });
            server.On(NetMessageType.CG_HURT_RANK_DATA, (s, m) =>
            {
                Club.Data club = Club.Get(s.Server, s.Read<CG_HURT_RANK_DATA_Msg>(m).clubId);
                Boss boss = club == null ? null : Of(s.Server, club);
                s.Send(NetMessageType.GC_HURT_RANK_DATA, new GC_HURT_RANK_DATA_Msg
                {
                    feedback = club == null ? Club.NoSuchClub : 0,
                    hurtList = boss == null ? new List<RoleHurtBean>() : boss.Hurt.OrderByDescending(h => h.Value).Select(h => (h, x: club.Of(h.Key))).Where(t => t.x != null).Select(t => new RoleHurtBean
                    {
                        uid = t.x.Uid, name = t.x.Name, image = t.x.Image, level = t.x.SeenBy(s.Role).Lv, vipLevel = t.x.Vip, hurtTotal = t.h.Value, dareTotal = boss.Dares.TryGetValue(t.x.Uid, out int n) ? n : 0,
                    }).ToList(),
                });
            });
            server.On(NetMessageType.CG_CLUB_HURT_RANK_DATA, (s, m) =>
            {
                s.Read<CG_CLUB_HURT_RANK_DATA_Msg>(m);
                s.Send(NetMessageType.GC_CLUB_HURT_RANK_DATA, new GC_CLUB_HURT_RANK_DATA_Msg
                {
                    clubHurList = Club.Of(s.Server).Select(c => (c, b: Of(s.Server, c))).OrderByDescending(t => t.b.Lv).ThenBy(t => t.b.Hp * 100 / Math.Max(1, t.b.MaxHp))
                        .Select(t => new ClubHurtBean { clubId = t.c.Id, name = t.c.Name, level = t.c.Lv, bossLevel = t.b.Lv, bossHP = (int)(t.b.Hp * 100 / Math.Max(1, t.b.MaxHp)) }).ToList(),
                });
            });
            server.On(NetMessageType.CG_BUY_DARE_NUM, (s, m) =>
            {
                s.Read<CG_BUY_DARE_NUM_Msg>(m);
                Attempts attempts = AttemptsOf(s.Role);
                clubBossBuy price = s.Server.Tables.Rows<clubBossBuy>().FirstOrDefault(r => r.buyNum == attempts.Bought + 1);
                int feedback = price == null || attempts.Bought >= Constant(s.Server).clubBossBuyCount ? NoMoreToBuy : !s.Role.PayDiamond(price.price) ? NoDiamonds : 0;
                if (feedback == 0)
                {
                    attempts.Bought++;
                    s.Role.PushRes();
                }
                s.Send(NetMessageType.GC_BUY_DARE_NUM, new GC_BUY_DARE_NUM_Msg { feedback = feedback, buyFreeNum = attempts.Bought, draeNum = attempts.Used });
            });
        }
    }
}

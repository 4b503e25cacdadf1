// Stand-in for the game server's PvP fight: a server-resolved battle between two lineups, written as
// the GC_PVP_Battle record that the client replays (LevelManagerPVP). Heroes fight one pair at a time
// in lineup order; the winner of a pair stays on with the hp it has left, the loser's side sends its
// next hero. In a pair the two attack in turn: damage from attack against armor (the hero's own stats,
// else its hero row's times its level), a crit by the row's crit chance (per mille) and crit damage
// (per cent), and a skill, at double damage, when the side's anger (mp) has reached 40 (+10 an
// attack, +5 a hit taken, the side keeps it from hero to hero). A pair still standing after 30
// rounds is a draw (both leave). A side carries its role's or other role's god beast (Flag). The records are kept per
// role for CG_PVP_Battle_Report.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Servers.Game
{
    /// <summary>One side of a fight: who it is and the heroes of its lineup, in order.</summary>
    public class PvpSide
    {
        public long Key;
        public string Name;
        public int Level;
        public int Image;
        /// <summary>The side's god beast; left unset, its role's or other role's (Flag), else none.</summary>
        public Pet GodBeast;
        public List<HeroAttributeBean> Heroes = new List<HeroAttributeBean>();
    }

    public static class PvpBattle
    {
        public const int MaxMp = 40;
        public const int MaxRounds = 30;
        // PVPRoundInfo.attackType bits, as LevelManagerPVP and PvpActorAI read them.
        public const byte Skill = 1, Crit = 8, DefendRound = 64, InitRound = 128;
        // PVPBattleInfo.win: the left side (the first lineup) won, lost, or neither.
        public const byte Win = 0, Lose = 1, Draw = 2;

        /// <summary>The role's stored records by battle id (CG_PVP_Battle_Report).</summary>
        public class Records
        {
            public Dictionary<long, GC_PVP_Battle_Msg> ById = new Dictionary<long, GC_PVP_Battle_Msg>();
            public long NextId = 1;
        }

        private class Fighter
        {
            public HeroAttributeBean Bean;
            public int Index;
            public long Hp, MaxHp, Attack, Armor;
            public int CritChance, CritDamage;
        }

        /// <summary>The fight of side a (left, "my") against side b, as the record the client replays; iswin is a's.</summary>
        public static GC_PVP_Battle_Msg Fight(GameServer server, PvpSide a, PvpSide b)
        {
            Random random = new Random((int)(a.Key * 31 + b.Key));
            List<Fighter> left = Fighters(server, a), right = Fighters(server, b);
            GC_PVP_Battle_Msg msg = new GC_PVP_Battle_Msg
            {
                myName = a.Name, myLv = a.Level, myImage = a.Image, myGodBeast = a.GodBeast ?? Flag.Shown(server, a.Key, a.Heroes),
                enemyName = b.Name, enemyLv = b.Level, enemyImage = b.Image, enemyGodBeast = b.GodBeast ?? Flag.Shown(server, b.Key, b.Heroes),
                myHeroList = left.Select(HeroBeanOf).ToList(),
                enemyHeroList = right.Select(HeroBeanOf).ToList(),
            };
            int l = 0, r = 0, leftMp = 0, rightMp = 0;
            while (l < left.Count && r < right.Count)
            {
                Fighter me = left[l], enemy = right[r];
                PVPBattleInfo pair = new PVPBattleInfo { heroIndex = (byte)(l + 1), enemyHeroIndex = (byte)(r + 1), win = Draw };
                pair.roundInfoList.Add(new PVPRoundInfo { attackType = InitRound, round = 1, mymp = (byte)leftMp, myCurehp = me.Hp, mymaxhp = me.MaxHp, enemymp = (byte)rightMp, enemyCurehp = enemy.Hp, enemymaxhp = enemy.MaxHp });
                for (int turn = 0; turn < MaxRounds * 2 && pair.win == Draw; turn++)
                {
                    bool leftActs = turn % 2 == 0;
                    Fighter actor = leftActs ? me : enemy, target = leftActs ? enemy : me;
                    int actorMp = leftActs ? leftMp : rightMp, targetMp = leftActs ? rightMp : leftMp;
                    byte type = leftActs ? (byte)0 : DefendRound;
                    long damage = Math.Max(actor.Attack / 10, actor.Attack * 2 - target.Armor);
                    if (actorMp >= MaxMp)
                    {
                        type |= Skill;
                        damage *= 2;
                        actorMp = 0;
                    }
                    else
                        actorMp += 10;
                    if (random.Next(1000) < actor.CritChance)
                    {
                        type |= Crit;
                        damage = damage * actor.CritDamage / 100;
                    }
                    damage = Math.Min(damage, target.Hp);
                    target.Hp -= damage;
                    targetMp = Math.Min(MaxMp, targetMp + 5);
                    pair.roundInfoList.Add(new PVPRoundInfo { attackType = type, round = (short)(turn / 2 + 1), mymp = (byte)actorMp, mymaxhp = actor.MaxHp, enemymp = (byte)targetMp, enemyDamagehp = -damage, enemymaxhp = target.MaxHp });
                    leftMp = leftActs ? actorMp : targetMp;
                    rightMp = leftActs ? targetMp : actorMp;
                    if (target.Hp == 0)
                        pair.win = leftActs ? Win : Lose;
                }
                msg.battleInfoList.Add(pair);
                if (pair.win != Lose)
                    r++;
                if (pair.win != Win)
                    l++;
            }
            msg.iswin = r >= right.Count && l < left.Count ? 1 : 0;
            return msg;
        }

        /// <summary>Keeps a record for the role and gives its id.</summary>
        public static long Store(Role role, GC_PVP_Battle_Msg record)
        {
            Records records = role.State<Records>();
            long id = records.NextId++;
            records.ById[id] = record;
            return id;
        }

        /// <summary>The role's stored record with that id, or null.</summary>
        public static GC_PVP_Battle_Msg Stored(Role role, long id) => role.State<Records>().ById.TryGetValue(id, out GC_PVP_Battle_Msg record) ? record : null;

        /// <summary>A hero's fight power: its own, else its stats' (hp/10 + attack + armor + magic resistance).</summary>
        public static long PowerOf(GameServer server, HeroAttributeBean hero)
        {
            if (hero.fightPower > 0)
                return hero.fightPower;
            Fighter f = FighterOf(server, hero, 0);
            HeroTemplateVO row = server.Tables.Rows<HeroTemplateVO>().FirstOrDefault(t => t.heroID == hero.heroId);
            return f.MaxHp / 10 + f.Attack + f.Armor + (row?.magicResistance ?? 0) * Math.Max(1, (int)hero.lv);
        }

        private static List<Fighter> Fighters(GameServer server, PvpSide side) => side.Heroes.Select((h, i) => FighterOf(server, h, i)).ToList();

        private static Fighter FighterOf(GameServer server, HeroAttributeBean hero, int index)
        {
            HeroTemplateVO row = server.Tables.Rows<HeroTemplateVO>().FirstOrDefault(t => t.heroID == hero.heroId);
            int lv = Math.Max(1, (int)hero.lv);
            Fighter f = new Fighter { Bean = hero, Index = index };
            f.MaxHp = f.Hp = Math.Max(1, hero.hp > 0 ? hero.hp : (row?.hp ?? 0) * lv);
            f.Attack = Math.Max(1, hero.attack > 0 ? hero.attack : (row?.attack ?? 0) * lv);
            f.Armor = hero.armor > 0 ? hero.armor : (row?.armor ?? 0) * lv;
            f.CritChance = hero.crit > 0 ? hero.crit : row?.crit ?? 0;
            f.CritDamage = Math.Max(100, hero.critDamage > 0 ? hero.critDamage : row?.critDamage ?? 100);
            return f;
        }

        private static HeroBean HeroBeanOf(Fighter f) => new HeroBean
        {
            heroKey = f.Bean.key, heroId = f.Bean.heroId, fightCap = f.Bean.fightPower > 0 ? f.Bean.fightPower : f.MaxHp / 10 + f.Attack + f.Armor, baseHp = f.MaxHp,
            traitLv = f.Bean.traitLv, skillId = f.Bean.heroSkillList.Count > 0 ? f.Bean.heroSkillList[0].skillId : 0, skillNum = f.Bean.heroSkillList.Count,
        };
    }
}

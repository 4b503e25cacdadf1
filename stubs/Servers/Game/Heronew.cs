// Stand-in for the game server's hero requests (the client's HeronewGCHandler group): levelling a
// hero with exp items or the exp pool, trait (star) advance, composing a hero from its fragments and
// trading universal fragments for a hero's. The hero and fragment changes go out as the Heroes
// store's pushes; a refusal is an empty reply with the error code the client shows.
using System.Linq;
using com.game.module.net;

namespace Servers.Game
{
    public class Heronew : Group
    {
        public const int AtLevelCap = -1601, TooFewExpItems = -1602, TooFewMaterials = -1603, TooFewFragments = -1604, TooFewUniversal = -1605;
        // LevelUpItemBean types: an exp item of the bag, or points of the role's exp pool.
        public const int ExpPool = 3, ExpItem = 13;
        // The Growupskill material type of hero fragments (the others are Items').
        public const int Fragment = 10;

        public override void Register(GameServer server)
        {
            server.On(NetMessageType.CG_LevelUp_HeroInfo, (s, m) => Refuse(s, LevelUp(s.Role, s.Read<CG_LevelUp_HeroInfo_Msg>(m))));
            server.On(NetMessageType.CG_UpTrait_HeroInfo, (s, m) => Refuse(s, UpTrait(s.Role, s.Read<CG_UpTrait_HeroInfo_Msg>(m).key)));
            server.On(NetMessageType.CG_Compose_HeroInfo, (s, m) => Refuse(s, Compose(s.Role, s.Read<CG_Compose_HeroInfo_Msg>(m).key)));
            server.On(NetMessageType.CG_Convert_HeroFragment, (s, m) =>
            {
                CG_Convert_HeroFragment_Msg req = s.Read<CG_Convert_HeroFragment_Msg>(m);
                s.Send(NetMessageType.GC_Convert_HeroFragment, new GC_Convert_HeroFragment_Msg { feedback = Convert(s.Role, req.times, req.heroId) });
            });
        }

        private static void Refuse(Session s, int feedback)
        {
            if (feedback != 0)
                s.Send(NetMessageType.GC_HeroDetailedList_Show, new GC_HeroDetailedList_Show_Msg { feedback = feedback });
        }

        private static int ItemExp(Role role, int itemId)
        {
            ItemTemplateVO item = role.Server.Tables.Rows<ItemTemplateVO>().FirstOrDefault(r => r.itmeID == itemId);
            giftTemplateVO gift = item == null ? null : role.Server.Tables.Rows<giftTemplateVO>().FirstOrDefault(r => r.giftID == item.useID);
            return gift == null ? 0 : gift.number1;
        }

        /// <summary>Uses up the items, adds their exp and raises the level by the heroExp rows, up to the role's level.</summary>
        public static int LevelUp(Role role, CG_LevelUp_HeroInfo_Msg req)
        {
            HeroAttributeBean hero = Heroes.Get(role, req.key);
            if (hero == null || hero.lv >= role.Info.lv)
                return AtLevelCap;
            foreach (LevelUpItemBean bean in req.levelUpItemsList)
            {
                bool enough = bean.itemCount > 0 && (bean.type == ExpPool ? role.Res.expPool >= bean.itemCount
                    : bean.type == ExpItem && ItemExp(role, bean.itemId) > 0 && Bag.CountOf(role, bean.itemId) >= bean.itemCount);
                if (!enough)
                    return TooFewExpItems;
            }
            int exp = 0;
            foreach (LevelUpItemBean bean in req.levelUpItemsList)
            {
                if (bean.type == ExpPool)
                {
                    role.Res.expPool -= bean.itemCount;
                    role.PushRes();
                    exp += bean.itemCount;
                }
                else
                {
                    Bag.TakeItem(role, bean.itemId, bean.itemCount);
                    exp += ItemExp(role, bean.itemId) * bean.itemCount;
                }
            }
            var levels = role.Server.Tables.Rows<heroExpTemplateVO>();
            int total = hero.exp + exp;
            heroExpTemplateVO row;
            while ((row = levels.FirstOrDefault(r => r.lv == hero.lv)) != null && total >= row.exp && hero.lv < role.Info.lv)
            {
                total -= row.exp;
                hero.lv = hero.lv + 1;
            }
            // At the role's level the bar fills and stops.
            row = levels.FirstOrDefault(r => r.lv == hero.lv);
            hero.exp = row != null && hero.lv >= role.Info.lv ? System.Math.Min(total, row.exp) : total;
            Heroes.Fill(role, hero);
            Heroes.Push(role, hero);
            return 0;
        }

        /// <summary>The Growupskill row of the hero's next trait level, or null at the top.</summary>
        public static GrowupskillTemplateVO NextTrait(Role role, HeroAttributeBean hero)
        {
            HeroTemplateVO row = Heroes.Row(role, hero.heroId);
            int limit = row == null ? 0 : row.grade <= 1 ? 0 : row.grade == 2 ? role.Server.Tables.Rows<constantTemplateVO>()[0].greenHeroGrowUp
                : row.grade == 3 ? role.Server.Tables.Rows<constantTemplateVO>()[0].blueHeroGrowUp : 5;
            if (row == null || row.grade <= 2 || hero.traitLv >= limit)
                return null;
            return role.Server.Tables.Rows<GrowupskillTemplateVO>().FirstOrDefault(r => r.ID == row.heroID * 100 + hero.traitLv + 1);
        }

        /// <summary>Takes the fragments, items and gold the next trait row asks for and raises the trait level.</summary>
        public static int UpTrait(Role role, long key)
        {
            HeroAttributeBean hero = Heroes.Get(role, key);
            GrowupskillTemplateVO next = hero == null ? null : NextTrait(role, hero);
            if (next == null || next.level > hero.lv)
                return TooFewMaterials;
            int[][] needs = {
                new[] { next.materialType1, next.materialID1, next.material1 }, new[] { next.materialType2, next.materialID2, next.material2 },
                new[] { next.materialType3, next.materialID3, next.material3 }, new[] { next.materialType4, next.materialID4, next.material4 },
                new[] { next.materialType5, next.materialID5, next.material5 } };
            needs = needs.Where(n => n[2] > 0).ToArray();
            foreach (int[] n in needs)
            {
                long own = n[0] == Fragment ? Heroes.FragmentCount(role, n[1]) : Items.CountOf(role, n[0], n[1]);
                if (own < n[2])
                    return TooFewMaterials;
            }
            foreach (int[] n in needs)
            {
                if (n[0] == Fragment)
                    Heroes.AddFragment(role, n[1], -n[2]);
                else
                    Items.Take(role, n[0], n[1], n[2]);
            }
            hero.traitLv = hero.traitLv + 1;
            Heroes.Fill(role, hero);
            Heroes.Push(role, hero);
            return 0;
        }

        /// <summary>Uses up a fragment stack's synthesis count for the hero it belongs to, when the role has none of that hero.</summary>
        public static int Compose(Role role, long fragmentKey)
        {
            HeroFragmentMsgBean stack = Heroes.Of(role).Fragments.FirstOrDefault(f => f.key == fragmentKey);
            HeroFragmentTemplateVO row = stack == null ? null : role.Server.Tables.Rows<HeroFragmentTemplateVO>().FirstOrDefault(r => r.heroID == stack.heroFragmentId);
            int heroId = stack == null ? 0 : stack.heroFragmentId / 100;
            if (row == null || Heroes.Row(role, heroId) == null || stack.count < row.synthesis || Heroes.Of(role).List.Any(h => h.heroId == heroId))
                return TooFewFragments;
            Heroes.AddFragment(role, stack.heroFragmentId, -row.synthesis);
            Heroes.Add(role, heroId);
            return 0;
        }

        /// <summary>Trades universal fragments of the hero's grade, one for one, for the hero's fragments.</summary>
        public static int Convert(Role role, int times, int heroId)
        {
            HeroTemplateVO hero = Heroes.Row(role, heroId);
            UniversalFragmentTemplateVO universal = hero == null ? null
                : role.Server.Tables.Rows<UniversalFragmentTemplateVO>().FirstOrDefault(r => r.grade == hero.grade && r.isGold == hero.reincarnation);
            if (universal == null || times <= 0 || !Bag.TakeItem(role, universal.universalFragmentID, times))
                return TooFewUniversal;
            Heroes.AddFragment(role, heroId * 100, times);
            return 0;
        }
    }
}

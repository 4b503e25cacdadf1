/*
 * Keeps hero data built from guide hero templates, one entry per hero id. CreateHeroServerDataByID
 * adds an entry only if none exists yet, and GetHeroServerData returns that entry or null. Heroes
 * and their skills draw keys from the one heroKey counter, so no two keys repeat within a run.
 */
using System.Collections.Generic;

public static class GuideHeroDatas {
    private static List<HeroAttributeBean> heroServerDataList = new List<HeroAttributeBean>();

    private static int heroKey = 1;

    #region public
    public static void CreateHeroServerDataByID(int heroId) {
        foreach (HeroAttributeBean bean in heroServerDataList) {
            if (bean.heroId == heroId) {
                return;
            }
        }
        heroServerDataList.Add(CreateHeroAttributeBeanFromTemplate(heroId));
    }

    public static HeroAttributeBean GetHeroServerData(int heroId) {
        foreach (HeroAttributeBean bean in heroServerDataList) {
            if (bean.heroId == heroId) {
                return bean;
            }
        }
        return null;
    }
    #endregion

    #region private
    public static HeroAttributeBean CreateHeroAttributeBeanFromTemplate(int heroId) {
        HeroAttributeBean bean = new HeroAttributeBean();
        GuideHeroTemplateVO heroTmpl = GuideHeroTemplateVODataCenter.GetTemplateVO(heroId, true);

        // E.g. on a fresh counter, a hero with two skills gets key 1 and skill keys 2 and 3, and
        // the next hero starts at 4. Called directly, this method also uses up keys but does not
        // add the bean to the list.
        bean.key = heroKey++;

        bean.heroId = heroTmpl.heroID;
        bean.lv = heroTmpl.lv;
        bean.exp = heroTmpl.exp;
        bean.fightPower = heroTmpl.fightPower;
        bean.traitLv = heroTmpl.traitLv;

        bean.hp = heroTmpl.hp;
        bean.attack = heroTmpl.attack;
        bean.attackSpeed = heroTmpl.attackSpeed;
        bean.armor = heroTmpl.armor;
        bean.magicResistance = heroTmpl.magicResistance;
        bean.hit = heroTmpl.hit;
        bean.dodge = heroTmpl.dodge;
        bean.crit = heroTmpl.crit;
        bean.critDamage = heroTmpl.critDamage;
        bean.tenacity = heroTmpl.tenacity;
        bean.block = heroTmpl.block;
        bean.storm = heroTmpl.storm;

        bean.realDamage = 0;
        bean.realAvoid = 0;

        AddSkill(bean, heroTmpl.skill1, heroKey++);
        // skill1 is passed without a check; AddSkill drops ids of zero or less, but the key is
        // still used up.
        if (heroTmpl.skill2 > 0) {
            AddSkill(bean, heroTmpl.skill2, heroKey++);
        }
        if (heroTmpl.skill3 > 0) {
            AddSkill(bean, heroTmpl.skill3, heroKey++);
        }
        if (heroTmpl.skill4 > 0) {
            AddSkill(bean, heroTmpl.skill4, heroKey++);
        }

        return bean;
    }

    private static void AddSkill(HeroAttributeBean bean, int skillID, int skillKey) {
        if (skillID <= 0) {
            return;
        }

        // The list is created when the first skill is added.
        if (bean.heroSkillList == null) {
            bean.heroSkillList = new List<HeroSkill>();
        }
        HeroSkill skill = new HeroSkill();
        skill.key = skillKey;
        skill.skillId = skillID;

        bean.heroSkillList.Add(skill);
    }
    #endregion
}

/*
 * Levels a hero by feeding exp items. SetData reads the level, current exp and the exp the level
 * needs, treats hero level ≥ role level as maximum, and shows the stats. Each item control has
 * bagCount, the amount owned, and curCount, the amount shown after local spending. Using items
 * adds exp locally, lowers curCount, then SendExpToServer copies curCount into bagCount, calls
 * HeroDataCenter.EatDrug and sets isLevelUping. That flag blocks further use until SetData runs
 * again. OnHeroLevelUp and OnRoleExpPoolChanged animate changes reported afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄信息界面，强化页
/// </summary>
public class HeroInfoPanelStrengthenPage : MonoBehaviour
{
    public UILabel labelLevel;
    public UILabel labelExp;
    public WaterSphere expSphere;


    public UILabel labelAttackCur;
    public UILabel labelHpCur;
    public UILabel labelPhyDefCur;
    public UILabel labelMagDefCur;
    public UILabel labelAttackGrowth;
    public UILabel labelHpGrowth;
    public UILabel labelPhyDefGrowth;
    public UILabel labelMagDefGrowth;


    public GameObject goAutoLevelUp;


    public UIParticleEffect expFullEffect;
    public ParticleSystem levelUpEffect;

    /// <summary>
    /// OnHeroLevelUp10 indexes all four entries directly, so the array must keep four controls.
    /// </summary>
    public ExpItemCtrl[] expCtrlArray = new ExpItemCtrl[4];

    public HeroAttributeChangingAnimation attributeChangeAnima;
    public HeroAttributeChangingAnimation expPoolChangeAnima;


    private HeroData heroData;
    private bool isMaxLevel;
    private int curExp = 0;
    private int upgradeTotalExp = 0;

    /// <summary>
    /// Set after sending exp and cleared only by SetData; UseItem and OnHeroLevelUp10 do nothing
    /// while it is set.
    /// </summary>
    private bool isLevelUping = false;
    

    public void SetData(HeroData data)
    {
        if(data == null)
        {
            return;
        }

        heroData = data;

        curExp = 0;
        upgradeTotalExp = 0;

        isLevelUping = false;

        labelLevel.text = "Lv." + data.heroServerData.lv.ToString();

        heroExpTemplateVO tv = StaticDataCenter.GetHeroExpTemplateVO((int)data.heroServerData.lv);
        if (tv == null)
        {
            return;
        }

        curExp = (int)data.heroServerData.exp;
        upgradeTotalExp = tv.exp;
        // The role level caps the hero. For example, hero 40 with role 40 is at maximum, and
        // feeding then stops with a tip.
        isMaxLevel = data.heroServerData.lv >= RoleDataCenter.roleInfoData.roleInfoBean.lv;

        if (!attributeChangeAnima.IsPlaying())
        {
            labelAttackCur.text = data.heroServerData.attack.ToString();
            labelHpCur.text = data.heroServerData.hp.ToString();
            labelPhyDefCur.text = data.heroServerData.armor.ToString();
            labelMagDefCur.text = data.heroServerData.magicResistance.ToString();
        }

        if (goAutoLevelUp != null)
        {
            goAutoLevelUp.SetActive(Main.myIcon == 1);
        }

        // Discards any uncommitted local spending before redrawing.
        ResetExpItemCurCount();
        SetCtrlsWithInnerData();
    }

    public void InitExpItemBagCount()
    {
        for (int i = 0; i < expCtrlArray.Length; ++i)
        {
            ExpItemCtrl ctrl = expCtrlArray[i];
            ctrl.ctrlIndex = i;
            if (ctrl.itemName != ExpItemName.HeroExp)
            {
                // The HeroExp control counts the role's exp pool; every other control counts bag
                // items by the item id in its itemName.
                ctrl.bagCount = BagDataCenter.GetItemNumByID((int)ctrl.itemName);
            }
            else
            {
                ctrl.bagCount = RoleDataCenter.roleInfoData.roleResBean.expPool;
            }
        }
    }

    public void ResetExpItemCurCount()
    {
        ExpItemCtrl ctrl = null;
        for (int i = 0; i < expCtrlArray.Length; ++i)
        {
            ctrl = expCtrlArray[i];
            ctrl.curCount = ctrl.bagCount;
        }
    }

    /// <summary>
    /// 根据内部数据设置控件
    /// </summary>
    private void SetCtrlsWithInnerData()
    {
        labelExp.text = string.Format("{0}/{1}", curExp, upgradeTotalExp);
        // The sphere shows the ratio of current to needed exp, e.g. 300/1200 fills to 0.25.
        expSphere.SetWaterLevel((float)curExp / upgradeTotalExp);

        // The full effect is restarted whenever exp reaches the requirement.
        if (curExp >= upgradeTotalExp)
        {
            expFullEffect.Stop(false);
            expFullEffect.Play();
        }

        for (int i = 0; i < expCtrlArray.Length; ++i)
        {
            ExpItemCtrl ctrl = expCtrlArray[i];
            if (ctrl.itemName == ExpItemName.HeroExp)
            {
                if (!expPoolChangeAnima.IsPlaying())
                {
                    expPoolChangeAnima.HideDeltaLabels();
                }
            }
            ctrl.SetData(ctrl.curCount);
        }

        // The growth template key is grade * 100 plus the ones digit of heroType. For example,
        // grade 3 with type 112 gives 302.
        GrowupLvTemplateVO tvGrowup = GrowupLvTemplateVODataCenter.GetTemplateVO(heroData.heroTmpl.grade * 100 + (heroData.heroTmpl.heroType % 10), true);
        // Growth labels are hidden without a template or when the hero level equals the heroEnd
        // constant.
        if (tvGrowup != null && heroData.heroServerData.lv != StaticDataCenter.GetConstVO().heroEnd)
        {
            if (!attributeChangeAnima.IsPlaying())
            {
                labelAttackGrowth.gameObject.SetActive(true);
                labelHpGrowth.gameObject.SetActive(true);
                labelPhyDefGrowth.gameObject.SetActive(true);
                labelMagDefGrowth.gameObject.SetActive(true);


                labelAttackGrowth.text = "+ " + tvGrowup.attackUp.ToString();
                labelHpGrowth.text = "+ " + tvGrowup.hpUp.ToString();
                labelPhyDefGrowth.text = "+ " + tvGrowup.armorUp.ToString();
                labelMagDefGrowth.text = "+ " + tvGrowup.magicResistanceUp.ToString();
            }
        }
        else
        {
            labelAttackGrowth.gameObject.SetActive(false);
            labelHpGrowth.gameObject.SetActive(false);
            labelPhyDefGrowth.gameObject.SetActive(false);
            labelMagDefGrowth.gameObject.SetActive(false);
        }

    }

    public void OnHeroLevelUp10()
    {
        if(isLevelUping || Main.myIcon != 1)
        {
            return;
        }
        if (isMaxLevel)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_HeroSystem_MaxLevelTip"));
            return;
        }

        int roleLv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        int heroLv = (int)heroData.heroServerData.lv;
        int levelCnt = 0;
        // Targets the role level when it is within 10 levels. Otherwise it targets the highest
        // multiple of 10 below the role level. For example, role 45 and hero 30 give (44 / 10 *
        // 10) - 30 = 10 levels, while role 38 and hero 32 give 6.
        if (roleLv - heroLv <= 10)
        {
            levelCnt = roleLv - heroLv;
        }
        else
        {
            levelCnt = (roleLv - 1) / 10 * 10 - heroLv;
        }

        // Needed exp is the rest of this level plus the full exp of levels heroLv+1 through
        // heroLv+levelCnt−1. Levels without a template add nothing.
        int needExp = upgradeTotalExp - curExp;
        for (int i = 1; i < levelCnt; ++i)
        {
            heroExpTemplateVO tvhe = StaticDataCenter.GetHeroExpTemplateVO(heroLv + i);
            if(tvhe == null)
            {
                continue;
            }
            else
            {
                needExp += tvhe.exp;
            }
        }

        // Zero or less means the current level is already full and must be strengthened first.
        if (needExp <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_HeroSystem_PleaseClickStrengthenBtn"));
            return;
        }

        // Only the first control with stock is used, checked in index order 2, 1, 0, then 3.
        if(expCtrlArray[2].bagCount > 0)
        {
            UseItemForExp(expCtrlArray[2], needExp);     
        }
        else if (expCtrlArray[1].bagCount > 0)
        {
            UseItemForExp(expCtrlArray[1], needExp);          
        }
        else if (expCtrlArray[0].bagCount > 0)
        {
            UseItemForExp(expCtrlArray[0], needExp);        
        }
        else if (expCtrlArray[3].bagCount > 0)
        {
            UseItemForExp(expCtrlArray[3], needExp);         
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Hero_Strength_NoResource"));
        }

    }

    /// <summary>
    /// 使用道具
    /// </summary>
    /// <param name="ctrl"></param>
    /// <param name="count"></param>
    /// <returns>是否还有继续使用该道具的可能</returns>
    public bool UseItem(ExpItemCtrl ctrl, int count)
    {
        if(isLevelUping)
        {
            return false;
        }

        if (isMaxLevel)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_HeroSystem_MaxLevelTip"));
            return false;
        }

        if (curExp >= upgradeTotalExp)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_HeroSystem_PleaseClickStrengthenBtn"));
            return false;
        }

        // With none owned, the source panel opens for the item, or for the exp pool with id 0.
        if (ctrl.bagCount == 0)
        {
            if (ctrl.itemName != ExpItemName.HeroExp)
            {
                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 
                    (int)ctrl.itemName, EItemType.ExpItem);
            }
            else
            {
                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 
                    0, EItemType.HeroExp);
            }
            return false;
        }
        
        // UseItem covers only the current level, unlike OnHeroLevelUp10, which spans several
        // levels.
        int needExp = upgradeTotalExp - curExp;

        UseItemForExp(ctrl, needExp);
        SetCtrlsWithInnerData();
        return true;
    }

    public void UseItemForExp(ExpItemCtrl ctrl, int needExp)
    {
        
        // Rounds up and then caps at the bag count. For example, needExp 250 with itemExp 100
        // gives 2, which rounds up to 3; if only 2 are owned, 2 are used.
        int num = needExp / ctrl.itemExp;
        if (needExp > num * ctrl.itemExp)
        {
            num++;
        }
        if (num > ctrl.bagCount)
        {
            num = ctrl.bagCount;
        }

        // Exp may overshoot the requirement: 3 × 100 gives 300 against a need of 250.
        curExp += num * ctrl.itemExp;
        ctrl.curCount -= num;

        SendExpToServer(ctrl, num);
    }

    public void StopAttributeChangingAnimation()
    {
        attributeChangeAnima.Stop();
    }

    public void OnBagUpdated(params object[] args)
    {
    }

    public void SendExpToServer(ExpItemCtrl ctrl, int count)
    {
        if (count == 0)
        {
            Debug.LogError("count is 0");
            return;
        }
        if (isMaxLevel)
        {
            return;
        }
        List<LevelUpItemBean> data = new List<LevelUpItemBean>();
        LevelUpItemBean bean = new LevelUpItemBean();
        bean.itemCount = count;
        // The exp pool is sent as type 3 with item id 0, and bag items as type 13 with their own
        // id.
        if (ctrl.itemName == ExpItemName.HeroExp)
        {
            bean.itemId = 0;
            bean.type = 3;
        }
        else
        {
            bean.itemId = (int)ctrl.itemName;
            bean.type = 13;
        }
        data.Add(bean);

        // Commits the locally spent count as the owned count before the request goes out.
        ctrl.bagCount = ctrl.curCount;
        
        HeroDataCenter.EatDrug(heroData.heroServerData.key, data);
        isLevelUping = true;

        return;
    }

    public void OnHeroStrengthed()
    {
    }

    public void OnRoleExpPoolChanged(int oldValue, int newValue)
    {
        // Only increases are shown; a shrinking or unchanged pool is ignored.
        if (oldValue >= newValue)
        {
            return;
        }

        for (int i = 0; i < expCtrlArray.Length; ++i)
        {
            ExpItemCtrl ctrl = expCtrlArray[i];
            if (ctrl.itemName == ExpItemName.HeroExp)
            {
                // Both counts take the new pool size, which drops any local spending on the pool.
                ctrl.curCount = ctrl.bagCount = newValue;
                break;
            }
        }
        // Only the first value is animated: from the old pool, adding the increase.
        expPoolChangeAnima.Play(oldValue, 0, 0, 0, newValue - oldValue, 0, 0, 0);
    }

    public void OnHeroLevelUp(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        // Reports for other heroes are ignored; the match is against the template heroID.
        if (oldData.heroId != heroData.heroTmpl.heroID)
        {
            return;
        }

        levelUpEffect.Stop();
        levelUpEffect.Play();
        if (DisplayModelManager.instance.heroLevelUpEffect != null)
        {
            DisplayModelManager.instance.heroLevelUpEffect.Play();
        }

        AudioMgr.PlaySound(200003);

        HeroTemplateVO tvHero = HeroTemplateVODataCenter.GetTemplateVO((int)newData.heroId);
        // Uses the same grade * 100 + heroType % 10 key as SetCtrlsWithInnerData, taken from the
        // new hero id's template.
        GrowupLvTemplateVO tvGrowup = GrowupLvTemplateVODataCenter.GetTemplateVO(tvHero.grade * 100 + (tvHero.heroType % 10), true);

        attributeChangeAnima.Play((int)oldData.attack, (int)oldData.hp, (int)oldData.armor, (int)oldData.magicResistance,
                                    newData.attack - (int)oldData.attack,
                                    newData.hp - (int)oldData.hp,
                                    newData.armor - (int)oldData.armor,
                                    newData.magicResistance - (int)oldData.magicResistance);

        if (tvGrowup != null)
        {
            // Queues the per-level growth so that the animation can show what the next level adds.
            attributeChangeAnima.SetNextDeltaAttribute(tvGrowup.attackUp, tvGrowup.hpUp, tvGrowup.armorUp, tvGrowup.magicResistanceUp);
        }

    }
}

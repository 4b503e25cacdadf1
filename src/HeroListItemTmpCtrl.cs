/*
 * Fills a grid cell from either a HeroData or a HeroDebrisData, chosen by exact runtime type, and
 * shows template values at level 1 with no stars. Any other type leaves the cell unchanged.
 */
using UnityEngine;
using System;

public class HeroListItemTmpCtrl : UISuperGridItemCtrl 
{
    public HeroData heroData;
    public HeroPortraitCtrl portrait;
    public UILabel labelLevel;
    public UILabel labelName;
    public UILabel powerValue;
    public HeroStarQualityCtrl stars;
    public HeroDebrisData heroFragData;

    public override void SetInfo(UISuperGridItemInfo _data)
    {
        if (_data.mDataBase.GetType() == typeof(HeroData))
        {
            heroData = (HeroData)_data.mDataBase;

            HeroTemplateVO temple = heroData.heroTmpl;
            if (temple == null) return;

            // Estimated power is sqrt(attack × (5·armor + 5·magicResistance + hp)), truncated.
            // Attack 100, armor 10, resistance 10 and hp 900 give sqrt(100000) = 316.
            int power = (int)Math.Sqrt(
                temple.attack *
                (temple.armor * 5 + temple.magicResistance * 5 + temple.hp)
                );
            powerValue.gameObject.SetActive(true);

            labelLevel.text = "LV." + 1;
            labelName.text = MUtils.GetHeroQualityColor(temple.grade) + StormLocalization.Get(temple.nameType) + "[-]";
            powerValue.text = power.ToString();
            portrait.SetPortrait(temple, 0);
            stars.SetStar(0);
        }
        else if (_data.mDataBase.GetType() == typeof(HeroDebrisData))
        {
            heroFragData = (HeroDebrisData)_data.mDataBase;
            HeroFragmentTemplateVO tp = heroFragData.heroDebrisTmpl;
            if (tp == null)
            {
                return;
            }

            // Fragments have no power value, so the power label is hidden.
            powerValue.gameObject.SetActive(false);

            labelLevel.text = "LV." + 1;
            labelName.text = MUtils.GetHeroQualityColor(tp.grade) + StormLocalization.Get(tp.nameID) + "[-]";
            //根据碎片模板初始化碎片头像
            portrait.SetPortrait(tp.piture, tp.heroType, tp.grade, false);
            stars.SetStar(0);

        }
    }
}

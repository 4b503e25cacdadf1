/*
 * Acts as a grid cell that shows a hero's coloured localized name and portrait from its HeroData
 * template. It computes a power value from base stats on the way.
 */
using UnityEngine;
using FengBao_DynamicData;
using FengBao_StaticData;

public class UIRecruitResultItem : UISuperGridItemCtrl 
{
    public HeroData heroData;
    public HeroPortraitCtrl heroPortrait;
    public UILabel nameLabel;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        heroData = data.mDataBase as HeroData;
        if (heroData == null)
        {
            return;
        }
        HeroTemplateVO heroTmpl = heroData.heroTmpl;
        if (heroTmpl == null)
        {
            return;
        }
        // Power is the truncated square root of attack × (armor×5 + magicResistance×5 + hp). For
        // attack 100, armor 10, resistance 10 and hp 1000, that is √110000 ≈ 331.66, which gives
        // 331.
        int power = (int)System.Math.Sqrt(heroTmpl.attack * (heroTmpl.armor * 5 + heroTmpl.magicResistance * 5 + heroTmpl.hp));
        // The preview always shows level 1 and stratum 0.
        this.SetData(heroData.heroTmpl, 1, 0, power);
    }

    public void SetData(HeroTemplateVO heroTmpl, int lv, int stratum, long power)
    {
        if (heroTmpl == null)
        {
            return;
        }

        string name = MUtils.GetHeroQualityColor(heroTmpl.grade) + StormLocalization.Get(heroTmpl.nameType) + "[-]";
        nameLabel.text = name;

        // Only the template and stratum reach the portrait.
        heroPortrait.SetPortrait(heroTmpl, stratum);
    }
}

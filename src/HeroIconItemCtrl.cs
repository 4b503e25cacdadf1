/*
 * A grid cell that shows a HeroIconData: the hero picture, a not-owned marker, a selection marker
 * and, for a positive grade, a quality frame chosen from the grade and the gold-purple flag.
 * SetSelectedState toggles the marker before passing the state on to the base grid item.
 */
using UnityEngine;

public class HeroIconItemCtrl : UISuperGridItemCtrl
{
    public HeroIconData heroData;
    public UIImageCtrl heroImg;
    public UISprite qualityBg;
    public GameObject heroNotHaveImg;
    public GameObject heroSelectedObj;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        heroData = data.mDataBase as HeroIconData;
        if (heroData != null)
        {
            heroImg.SetImage(heroData.heroPic);

            heroNotHaveImg.SetActive(!heroData.isRoleHave);
            heroSelectedObj.SetActive(data.bSelectedState);

            //添加品阶框
            if (heroData.heroGrade > 0 && qualityBg != null)
            {
                qualityBg.spriteName = MUtils.GetQualityBgName(heroData.heroGrade, heroData.isGoldPurpleHero);
            }
        }
    }

    public override void SetSelectedState(bool tf)
    {
        heroSelectedObj.SetActive(tf);
        base.SetSelectedState(tf);
    }
}

/*
 * Fills a hero card from HeroData. It sets the portrait when asked, then the type icon, the
 * quality background, the grade-coloured localized name and the common background texture. Missing
 * data or a missing template leaves the card untouched.
 */
using UnityEngine;
using FengBao_StaticData;

public class UIRecruitResultHero : MonoBehaviour
{
    public UITextureCtrl icon;

    public UISprite bg;
    public UISprite type;
    public UILabel namelabel;
    public UITextureCtrl commonbg;

    public void SetData(HeroData data, bool showTexture = true)
    {
        if (data == null || data.heroTmpl == null)
        {
            return;
        }

        HeroTemplateVO heroTmpl = data.heroTmpl;

        // When showTexture is false, the icon keeps whatever texture it already had.
        if (icon != null && showTexture)
        {
            icon.SetTexture(heroTmpl.littleOriginal);
        }

        type.spriteName = MUtils.GetHeroTypeIconName(heroTmpl.heroType % 10);
        // The background's special variant follows heroBorder == 1 here, while the fragment card
        // uses reincarnation.
        bg.spriteName = MUtils.GetCardQualityBgName(heroTmpl.grade, heroTmpl.heroBorder == 1);
        namelabel.text = MUtils.GetHeroQualityColor(heroTmpl.grade) + StormLocalization.Get(heroTmpl.nameType) + "[-]";

        if (commonbg != null)
        {
            commonbg.SetTexture(9500001);
        }
    }
}

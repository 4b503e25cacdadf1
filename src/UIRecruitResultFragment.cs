/*
 * Fills a fragment card. It finds the hero template from the fragment's heroID divided by 100,
 * then sets the portrait, type icon, card and fragment quality backgrounds, the grade-coloured
 * localized name, and the common background texture.
 */
using UnityEngine;
using FengBao_StaticData;

public class UIRecruitResultFragment : MonoBehaviour
{
    public UITextureCtrl icon;

    public UISprite bg;
    public UISprite type;
    public UISprite fragmentBg;
    public UILabel namelabel;
    public UITextureCtrl commonbg;

    public void SetData(HeroDebrisData data, bool isShowTexture = true)
    {
        if (data == null || data.heroDebrisTmpl == null)
        {
            return;
        }

        // Integer division drops the last two digits, so a fragment heroID of 1234501 looks up
        // hero 12345.
        HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(data.heroDebrisTmpl.heroID/100);

        if (icon != null)
        {
            icon.SetTexture(heroTmpl.littleOriginal);
        }

        // Only the last digit of heroType picks the icon, so 23 uses type 3.
        type.spriteName = MUtils.GetHeroTypeIconName(heroTmpl.heroType % 10);
        // The card background's special variant follows reincarnation == 1 here.
        bg.spriteName = MUtils.GetCardQualityBgName(heroTmpl.grade, heroTmpl.reincarnation == 1);
        fragmentBg.spriteName = MUtils.GetCardFragmentQualityBgName(heroTmpl.grade);
        namelabel.text = MUtils.GetHeroQualityColor(heroTmpl.grade) + StormLocalization.Get(heroTmpl.nameType) + "[-]";

        if (commonbg != null)
        {
            commonbg.SetTexture(9500001);
        }
    }
}

/*
 * Fills the big hero card's type sprite, colored name and quality border from a hero template. A
 * null data or template leaves the card unchanged, and the icon texture is set only when
 * showTexture is true and the icon exists.
 */
using DataType;
using UnityEngine;
using Framework.Utils;


public class UIRecruitShowHero : MonoBehaviour
{
    // 英雄图标
    public UITextureCtrl icon;
    public UISprite type;
    public UILabel namelabel;
    public UITextureCtrl bigBorder;

    public void SetData(HeroData data, bool showTexture = true)
    {
        if (data == null || data.heroTmpl == null)
        {
            return;
        }
        HeroTemplateVO tVO = data.heroTmpl;
        if (icon != null && showTexture)
        {
            icon.SetTexture(tVO.littleOriginal);
        }
        type.spriteName = MUtils.GetHeroTypeIconName(tVO.heroType % 10);
		namelabel.text = MUtils.GetHeroQualityColor(tVO.grade) + StormLocalization.Get(tVO.nameType) + "[-]";
        bigBorder.SetTexture(MUtils.GetHeroBigQualityBorderID(tVO.grade, tVO.heroBorder == 1));
    }
}

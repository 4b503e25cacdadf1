/*
 * Shows a god beast's icon, name and two attribute percentages from its template, and closes on
 * click.
 */
using UnityEngine;
using Protocol;

public class GodBeastDetailPanel : UIPanelCtrlBase
{
    public UISprite iconBg;
    public UIImageCtrl iconImage;
    public UISprite iconMark;
    public UILabel beastName;
    public UILabel attribute1Label;
    public UILabel attribute2Label;


    protected override void _OnOpen(params object[] obj)
    {
        // obj[0] is the template ID. An unknown ID returns early and leaves the earlier contents
        // in place.
        int id = (int)obj[0];
        SacredTemplateVO tmpl = SacredTemplateVODataCenter.GetTemplateVO(id,true);
        if (tmpl == null)
            return;
        iconBg.spriteName = MUtils.GetQualityBgName(tmpl.grade, false);
        iconImage.SetImage(tmpl.headIcon);
        iconMark.spriteName = MUtils.GetBeastMarkName(tmpl.grade);
        beastName.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(tmpl.grade), StormLocalization.Get(tmpl.sacredNameID));
        // Values are hundredths of a percent, so 1250 shows as 12.5%.
        attribute1Label.text = string.Format("{0:0.#}%", tmpl.propertyValue1 / 100.0f);
        attribute2Label.text = string.Format("{0:0.#}%", tmpl.propertyValue2 / 100.0f);
    }

    public void OnClick()
    {
        CloseClick();
    }
}

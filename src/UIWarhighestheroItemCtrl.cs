/*
 * Shows one hero portrait from the HeroAttributeBean in the grid item's data, passing hero id and
 * trait level narrowed to int.
 */
using UnityEngine;

public class UIWarhighestheroItemCtrl : UISuperGridItemCtrl
{
    private HeroAttributeBean myData;
    public HeroPortraitCtrl heroiconCtrl;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        this.myData = (HeroAttributeBean) data.mDataBase;
        if (this.myData != null)
        {
            HeroTemplateVO templateVO = HeroTemplateVODataCenter.GetTemplateVO((int) this.myData.heroId, true);
            this.heroiconCtrl.SetPortrait((int) this.myData.heroId, (int) this.myData.traitLv);
        }
    }
}

/*
 * Grid cell for one hero linked to an equipment. SetInfo shows the portrait, greyed out when the
 * hero isn't owned. A click selects the owned hero or opens its material origin panel, then closes
 * both equipment and ornament detail panels.
 */
using UnityEngine;

public class EquipmentFatedHeroCtrl : UISuperGridItemCtrl
{
    public HeroPortraitCtrl heroIcon;
    [HideInInspector]
    public EuipmentsFatedHeroData myData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        myData = (EuipmentsFatedHeroData)data.mDataBase;

        this.heroIcon.SetPortrait(myData.heroID, 0);
        // Unowned heroes get a 0.6 grey on background, icon and name; owned ones are set back to
        // white so no earlier grey tint remains.
        this.heroIcon.bgImage.color = myData.isOwned ? new Color(1F, 1F, 1F, 1F) : new Color(0.6F, 0.6F, 0.6F, 1F);
        this.heroIcon.heroIcon.uiSprite.color = myData.isOwned ? new Color(1F, 1F, 1F, 1F) : new Color(0.6F, 0.6F, 0.6F, 1F);
        this.heroIcon.heroName.color = myData.isOwned ? new Color(1F, 1F, 1F, 1F) : new Color(0.6F, 0.6F, 0.6F, 1F);
    }

    public void OnHeroPortraitCtrl(HeroPortraitCtrl ctrl)
    {
        if (myData.isOwned)
        {
            ArenaCGMessage.CG_Select_RoleHero(RoleDataCenter.roleInfoData.roleInfoBean.roleKey, myData.heroKey, true);
        }
        else
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", myData.heroID, (int)EItemType.Hero);
        }
        UIPanelManagerGlobal.GetInstance().ClosePanel("EquipDetailPanel",false);
        UIPanelManagerGlobal.GetInstance().ClosePanel("OrnamentDetailPanel",false);
    }
}

/*
 * Grid row for one daily-instance stage. It shows name, icon and stamina cost, and for stages
 * above the role's level a required-level label and a grey overlay; SetSelectedState toggles the
 * selection sprite.
 */
using UnityEngine;

public class UIDailyInstanceItem : UISuperGridItemCtrl
{
    public UILabel rankingLabel;
    public UILabel nameLabel;
    public UILabel costNumLabel;
    public UIImageCtrl costIconImage;
    public UIImageCtrl iconImage;
    public UISprite select;
    public UISprite greySpr;
    public UISprite bg;

    public DialyInstanceItem instance; 

    public override void SetInfo(UISuperGridItemInfo data)
    {
        
        // Data of another type leaves the row unchanged. The item is stored so the choice panel's
        // click handler can read it.
        instance = data.mDataBase as DialyInstanceItem;
        if (instance != null)
        {
            int roleLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;
            // A stage is locked when openLv is above the role level. The grey overlay below uses
            // the same boundary, so openLv 20 at level 20 counts as unlocked.
            if (roleLevel >= instance.instance.openLv)
            {
                rankingLabel.gameObject.SetActive(false);
            }
            else
            {
                rankingLabel.gameObject.SetActive(true);
                rankingLabel.text = string.Format(StormLocalization.Get("DailyInstanceLimitLevel"), instance.instance.openLv);

            }
            nameLabel.text = StormLocalization.Get(instance.instance.instanceNameID2);
            costNumLabel.text= instance.battleNoramlSet.powerCast.ToString();
            iconImage.SetImage(instance.instance.icon2);
            costIconImage.SetImage(9000506);

            if (instance.instance.openLv > RoleDataCenter.roleInfoData.roleInfoBean.lv)
            {
                greySpr.gameObject.SetActive(true);
            }
            else
            {
               
                 greySpr.gameObject.SetActive(false);
            }

        }
    }
    public override void SetSelectedState(bool tf)
    {
        select.gameObject.SetActive(tf);
        base.SetSelectedState(tf);
    }
}

/*
 * One row of the level-up popup describing a newly opened function. An empty nameID hides the row
 * and returns false. Otherwise it shows the localized name, description, opening level and icon,
 * and returns true.
 */
using UnityEngine;

public class LevelUpItem : MonoBehaviour 
{
    public UILabel lblName = null;
    public UILabel lblDes = null;
    public UILabel lblStatus = null;

    public UIImageCtrl functionImg;

    public bool SetLevelUpFunctionInfo(string nameID, string desID, int openLev, int iconID)
    {
        if (string.IsNullOrEmpty(nameID))
        {
            gameObject.SetActive(false);
            return false;
        }
        else
        {
            gameObject.SetActive(true);
            lblName.text = StormLocalization.Get(nameID);
            lblDes.text = StormLocalization.Get(desID);
            lblStatus.text = string.Format(StormLocalization.Get("fb_openLevel"), openLev);
            
            // The status turns green only when the opening level equals the player's current
            // level, and red for any other level.
            if (openLev == RoleDataCenter.roleInfoData.roleInfoBean.lv)
            {
                lblStatus.color = Color.green;
            }
            else
            {
                lblStatus.color = Color.red;
            }
            functionImg.SetImage(iconID);
            return true;
        }
    }
}

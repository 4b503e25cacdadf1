/*
 * Marks one refine option as usable or locked by VIP level. Below vipLev, the locked object and a
 * localized text naming that level are shown; otherwise the clickable object is shown.
 */
using UnityEngine;

public class UIEquipRefineTimeItem : MonoBehaviour
{
    public GameObject objCanClick;
    public GameObject objCanNotClick;
    public UILabel lblVipOpenLev;

    public void SetInfo(int vipLev)
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < vipLev)
        {
            lblVipOpenLev.text = string.Format(StormLocalization.Get("EquipRefine_Vip{0}Open"), vipLev);
            objCanClick.SetActive(false);
            objCanNotClick.SetActive(true);
        }
        else
        {
            objCanClick.SetActive(true);
            objCanNotClick.SetActive(false);
        }
    }
}

/*
 * Fills one role row: SetInfo writes the name, level text, VIP level and portrait, and SetRank
 * writes the rank as plain number text.
 */
using UnityEngine;

public class WarhighestPveRoleInfoCtrl : MonoBehaviour
{
    [SerializeField]
    public UILabel roleNameLable; //名称
    [SerializeField]
    public UILabel rankNumLable; // 排名
    [SerializeField]
    public UILabel lvLabel;    //等级
    [SerializeField]
    public UIVIPCtrl vipCtrl;  //vip 
    [SerializeField]
    public UIImageCtrl roleIconCtrl; //头像图标

    /// <summary>
    /// 设置 角色基本信息接口 名称 等级 vip
    /// </summary>
    public void SetInfo(string nametext,string lvtext,int viplv,int roleImgID)
    {
        roleNameLable.text = nametext;
        lvLabel.text = lvtext;
        vipCtrl.SetVIP(viplv);
        roleIconCtrl.SetImage(roleImgID);
    }

    public void SetRank(int ranknum)
    {
        rankNumLable.text = ranknum.ToString();
    }
}

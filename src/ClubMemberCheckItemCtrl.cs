/*
 * One row in the list of pending club applicants. SetInfo fills the row from its
 * ApplyMemberInfoBean and shows the accept and reject buttons only when the viewer's job template
 * has the matching flag equal to 1. Each button sends the accept or reject message for this
 * applicant's uid and the viewer's club ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubMemberCheckItemCtrl : UISuperGridItemCtrl
{

    public UIImageCtrl imgHead;
    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblFightVal;
    public UIVIPCtrl vipCtrl;
    public UIButton btnRefuse;
    public UIButton btnAgreen;
    [HideInInspector]
    public ApplyMemberInfoBean clubMemberInfo;

    public override void SetInfo(UISuperGridItemInfo data)//数据在itemInfo的参数中
    {
        // The cast throws InvalidCastException if the grid supplies data of another type; the
        // stored bean is what the button handlers later read.
        clubMemberInfo = (ApplyMemberInfoBean)data.mDataBase;
        imgHead.SetImage(clubMemberInfo.headIcon);
        this.lblName.text = clubMemberInfo.roleName.ToString();
        this.lblLevel.text = string.Format("Lv.{0}", clubMemberInfo.roleLv);        
        this.lblFightVal.text = clubMemberInfo.fightPower.ToString();
      
        btnAgreen.gameObject.SetActive(ClubDataCenter.myJobTempData.agree == 1); 
        btnRefuse.gameObject.SetActive(ClubDataCenter.myJobTempData.refuse == 1);
        vipCtrl.SetVIP(clubMemberInfo.vipLv);
    }

    /// <summary>
    /// 拒绝申请
    /// </summary>
    public  void OnRefuseApplyBtnClicked()
    {
        // The reject message takes a list of uids, here holding just this applicant; accept takes
        // a single uid.
        List<long> memberKeyList = new List<long>();
        memberKeyList.Add(clubMemberInfo.uid);
        ClubCGMessage.CG_Reject_Apply(memberKeyList, RoleDataCenter.roleInfoData.roleInfoBean.clubId, true);
    }

    /// <summary>
    /// 同意申请
    /// </summary>
    public void OnAgreenApplyBtnClicked()
    {
        ClubCGMessage.CG_Accept_Apply(clubMemberInfo.uid, RoleDataCenter.roleInfoData.roleInfoBean.clubId, true);
    }
}

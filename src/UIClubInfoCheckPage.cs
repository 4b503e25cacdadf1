/*
 * Drives the club page that lists pending join applications, shows the join condition, and offers
 * reject-all and rule-setting buttons. OpenThisPanel subscribes the grid refresh to personal info
 * and to the applicant callback, and subscribes the condition label to public info. It then
 * requests the applicant list and shows the page. CloseThisPanel removes the same subscriptions
 * and hides the page. Button visibility follows the player's job permissions and whether any
 * applicants exist.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIClubInfoCheckPage : MonoBehaviour {
    public UILabel lblJoinCondition;                        //审核信息中的文字
    public UIButton btnOneKeyRefuseGray;
    public UIButton btnOneKeyRefuseLight;
    public UIButton btnSetRule;
    public UISuperGrid allClubMemberCheckGrid;
    public GameObject prefabMemberItem;

    public void OpenThisPanel() {
        DynamicDataCenter.RequestData(EmDataType.CLUB_PERSONAL_INFO, UpdateClubMemberGridUI);
        DynamicDataCenter.RequestData(EmDataType.CLUB_PUBLIC_INFO, UpdateClubAnnouncement);        
        ClubDataCenter.applyClubMemberReceivedCallBack += UpdateClubMemberGridUI;
        ClubDataCenter.RequestApplyClubMemberInfo(false);
        this.gameObject.SetActive(true);
    }

    public void CloseThisPanel() {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PERSONAL_INFO, UpdateClubMemberGridUI);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PUBLIC_INFO, UpdateClubAnnouncement);       
        ClubDataCenter.applyClubMemberReceivedCallBack -= UpdateClubMemberGridUI;
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 更新社团公告
    /// </summary>
    private void UpdateClubAnnouncement(params object[] obj)
    {
        //等级限制 1-所有人均可加入 2-申请 3-禁止所有人进入
        string[] str = {"ALLOW_ANYONE_ENTER", "NEED_APPLY", "FORBIDDEN_ANYONE_ENTER"};
        // limitCond runs from 1 to 3 and indexes str at limitCond − 1. A value of 3 (no one may
        // join) shows only the condition name in parentheses. Values 1 and 2 fill the localized
        // format with the level limit and the condition name.
        if (ClubDataCenter.clubInfo.clubLimitJoinBean.limitCond == 3)
        {
            lblJoinCondition.text = string.Format("({0})",StormLocalization.Get(str[ClubDataCenter.clubInfo.clubLimitJoinBean.limitCond - 1]));
        }
        else
        {
            lblJoinCondition.text = string.Format(StormLocalization.Get("Club_Join_Condition_Level{0}{1}"), ClubDataCenter.clubInfo.clubLimitJoinBean.limitLv, StormLocalization.Get(str[ClubDataCenter.clubInfo.clubLimitJoinBean.limitCond-1]));
        }
    }

    private void UpdateClubMemberGridUI(params object[] obj)
    {
        //更新按钮的显示
        btnOneKeyRefuseLight.gameObject.SetActive(ClubDataCenter.myJobTempData.refuse == 1);
        // Rule setting is shown only when the job template's setup flag is 1.
        btnSetRule.gameObject.gameObject.SetActive(ClubDataCenter.myJobTempData.setup == 1);
        // These two lines decide the light button after the refuse permission line, so the
        // applicant count and the refuse permission together set its final visibility.
        btnOneKeyRefuseGray.gameObject.SetActive(ClubDataCenter.applyClubMemberList.Count == 0);
        btnOneKeyRefuseLight.gameObject.SetActive(ClubDataCenter.myJobTempData.refuse == 1 && ClubDataCenter.applyClubMemberList.Count != 0);

        // The grid is rebuilt from ClubDataCenter.applyClubMemberList, one prefab item per
        // applicant.
        allClubMemberCheckGrid.SetInfoList<ApplyMemberInfoBean>(ClubDataCenter.applyClubMemberList, prefabMemberItem);
    }


    public void OnBtnOneKeyRefuseClicked()
    {
        // With no applicants nothing is sent.
        if (ClubDataCenter.applyClubMemberList.Count == 0)
        {
            return;
        }
        List<long> allMemberUids = new List<long>();
        foreach (ApplyMemberInfoBean member in ClubDataCenter.applyClubMemberList)
        {
            allMemberUids.Add(member.uid);
        }
        // One request rejects every current applicant by uid, for the player's club.
        ClubCGMessage.CG_Reject_Apply(allMemberUids,RoleDataCenter.roleInfoData.roleInfoBean.clubId);
    }
    
    public void OnBtnSetRuleClicked()
    {
        UIPanelManagerClub.GetInstance().OpenPanel("ClubJoinSettingPanel");
    }
}

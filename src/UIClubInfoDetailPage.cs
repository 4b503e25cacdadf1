/*
 * Drives the club detail page: club facts, the player's job and contribution, and the action
 * buttons that job permits. OpenThisPanel activates the page before it subscribes to public and
 * personal info and to the member list callback. It then requests the member list. CloseThisPanel
 * hides the page and removes the same subscriptions. Each action button opens another panel or
 * asks for confirmation before sending a club request.
 */
using FengBao.GameItemAction;
using UnityEngine;

public class UIClubInfoDetailPage : MonoBehaviour
{
    public UILabel lblPersonalJob;
    public UILabel lblPersonalGX;
    public UILabel lblPersonalContribution;

    public UIButton btnRenameClub;
    public UIButton btnNotInReplaceLeaderTime;
    public UIButton btnReplaceClubLeader;
    public UIButton btnExitClub;
    public UIButton btnJieSanClub;
    public UIButton btnSetUpClub;

    public UILabel lblClubName;
    public UILabel lblClubLeaderName;
    public UILabel lblClubID;
    public UILabel lblClubRank;
    public UILabel lblClubMemberNum;
    public UILabel lblClubContribution;
    public UILabel lblClubLevel;
    public UILabel lblClubScore;

    public UISlider sliderClubScore;

    [HideInInspector]
    public ClubTemplateVO clubTempData;

    public void OpenThisPanel()
    {
        this.gameObject.SetActive(true);

        DynamicDataCenter.RequestData(EmDataType.CLUB_PUBLIC_INFO, UpdateClubPublicInfo);
        DynamicDataCenter.RequestData(EmDataType.CLUB_PERSONAL_INFO, UpdateClubPersonalInfo);
        ClubDataCenter.RequestClubMemberLstInfo(false);//包含了自己
        // The member list callback also redraws personal info, because the dissolve button depends
        // on the member count.
        ClubDataCenter.clubMemberReceivedCallBack += UpdateClubPersonalInfo;
    }

    public void CloseThisPanel()
    {
        this.gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PUBLIC_INFO, UpdateClubPublicInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PERSONAL_INFO, UpdateClubPersonalInfo);
        ClubDataCenter.clubMemberReceivedCallBack -= UpdateClubPersonalInfo;
    }

    /// <summary>
    /// 渲染社团的信息
    /// </summary>
    private void UpdateClubPersonalInfo(params object[] objs)
    {
        if (ClubDataCenter.myJobTempData != null)
        {
            lblPersonalJob.text = StormLocalization.Get(ClubDataCenter.myJobTempData.nameID);
            // For job 2 with the replace permission, the replace button appears only when the
            // player is not the leader by name and the leader has been offline at least
            // replacetime hours. Otherwise the not-in-time button is shown instead.
            if (ClubDataCenter.myJobTempData.jobID == 2 && ClubDataCenter.myJobTempData.replace == 1)
            {
                btnReplaceClubLeader.gameObject.SetActive(RoleDataCenter.roleInfoData.roleInfoBean.name != ClubDataCenter.clubInfo.leadName &&
                    MUtils.GetTimeDurationCompareNow(ClubDataCenter.clubInfo.leadLastLoginTime, EmTimeType.HOUR) >= ClubDataCenter.myJobTempData.replacetime);
                // activeInHierarchy also depends on parent objects. The page is activated in
                // OpenThisPanel before any data callback can run.
                btnNotInReplaceLeaderTime.gameObject.SetActive(!btnReplaceClubLeader.gameObject.activeInHierarchy);
            }
            else
            {
                // For other jobs the not-in-time button never shows. The replace button needs the
                // same conditions plus replace == 1.
                btnNotInReplaceLeaderTime.gameObject.SetActive(false);
                btnReplaceClubLeader.gameObject.SetActive(ClubDataCenter.myJobTempData.replace == 1 && RoleDataCenter.roleInfoData.roleInfoBean.name != ClubDataCenter.clubInfo.leadName &&
                    MUtils.GetTimeDurationCompareNow(ClubDataCenter.clubInfo.leadLastLoginTime, EmTimeType.HOUR) >= ClubDataCenter.myJobTempData.replacetime);
            }
            btnRenameClub.gameObject.SetActive(ClubDataCenter.myJobTempData.updateName == 1);
            btnExitClub.gameObject.SetActive(ClubDataCenter.myJobTempData.exit == 1);
            // Dissolving is offered only when the job permits it and the member list holds exactly
            // one member.
            btnJieSanClub.gameObject.SetActive(ClubDataCenter.myJobTempData.dissolution == 1 && ClubDataCenter.myClubMemberList.Count == 1);
            btnSetUpClub.gameObject.SetActive(ClubDataCenter.myJobTempData.setup == 1);
        }
        // These labels are set even when myJobTempData is null.
        lblPersonalGX.text = ClubDataCenter.myInfo.totalContribute.ToString();
        lblPersonalContribution.text = ClubDataCenter.myInfo.curContribute.ToString();
    }

    private void UpdateClubPublicInfo(params object[] objs)
    {
        lblClubName.text = ClubDataCenter.clubInfo.clubName;
        lblClubLeaderName.text = ClubDataCenter.clubInfo.leadName;
        lblClubID.text = ClubDataCenter.clubInfo.id.ToString();
        lblClubRank.text = ClubDataCenter.clubInfo.rank.ToString();
        lblClubMemberNum.text = string.Format("{0}/{1}", ClubDataCenter.clubInfo.memberNum, ClubDataCenter.clubInfo.maxMemberNum);
        lblClubContribution.text = ClubDataCenter.clubInfo.clubContribute.ToString();
        lblClubLevel.text = string.Format("Lv.{0}", ClubDataCenter.clubInfo.lv);
        clubTempData = ClubTemplateVODataCenter.GetTemplateVO(ClubDataCenter.clubInfo.lv);
        if (clubTempData != null)
        {
            // Exp equal to the level template's clubExp shows MAX. Otherwise the label shows
            // current over required.
            if (clubTempData.clubExp == ClubDataCenter.clubInfo.clubExp)
            {
                lblClubScore.text = "MAX";
            }
            else
            {
                lblClubScore.text = string.Format("{0}/{1}",ClubDataCenter.clubInfo.clubExp, clubTempData.clubExp);
            }
            
            // The cast makes the ratio floating point: 300 exp of 1200 gives 0.25.
            sliderClubScore.value = (float)ClubDataCenter.clubInfo.clubExp / clubTempData.clubExp;
        }
        
    }

    public void OnHelpBtnClicked() {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("ClubInfoDetail_Help"));
    }

    public void OnRenameClubBtnClicked()
    {
        UIPanelManagerClub.GetInstance().OpenPanel("ClubNamePanel");
    }

    public void OnReplaceClubLeaderBtnClicked()
    {
        // Eligibility uses the club-creation limits from the club constants: level at least
        // createLv, or VIP at least createVip. Either one is enough.
        if (RoleDataCenter.roleInfoData.roleInfoBean.lv >= StaticDataCenter.GetClubConstVO().createLv || RoleDataCenter.roleInfoData.roleInfoBean.vipLv >= StaticDataCenter.GetClubConstVO().createVip)
        {
            MUtils.ShowNotice(string.Format(StormLocalization.Get("Club_sure_ReplaceLeader"), StaticDataCenter.GetClubConstVO().createMoney), () =>
            {
                // Inside the confirmation, a diamond count below createMoney opens the diamond
                // source panel instead of sending the replace request.
                if (StaticDataCenter.GetClubConstVO().createMoney > RoleDataCenter.roleInfoData.roleResBean.diamond)
                {
                    UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
                }
                else
                {
                    ClubCGMessage.CG_Replace_Lead(RoleDataCenter.roleInfoData.roleInfoBean.clubId);
                }
            }, null);
        }
        else
        {
            // The tip is formatted with createVip first, then createLv.
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get(("Club_ReplaceLeader_vipLess")), StaticDataCenter.GetClubConstVO().createVip,
                StaticDataCenter.GetClubConstVO().createLv));
        }
    }

    public void OnNotInReplaceLeaderTimeBtnClicked()
    {
        UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Club_ReplaceLeader_TimeHourLess"),
            ClubDataCenter.myJobTempData.replacetime));
    }

    public void OnExitClubBtnClicked()
    {
        // The request to leave is sent only if the player confirms. Cancelling does nothing.
        MUtils.ShowNotice(string.Format(StormLocalization.Get("Club_Exit_Will_Last_OneDay"), ClubDataCenter.clubInfo.clubName), () =>
        {
            ClubCGMessage.CG_Quit_Club(RoleDataCenter.roleInfoData.roleInfoBean.clubId);
        }, null);
    }

    public void OnJieSanClubBtnClicked()
    {
        MUtils.ShowNotice(StormLocalization.Get("Club_Jiesan_Will_Disappear"), () =>
        {
            // The dissolve request is sent only after confirmation.
            ClubCGMessage.CG_Dissolve_Club(RoleDataCenter.roleInfoData.roleInfoBean.clubId);
        }, null);
    }

    public void OnBtnSetRuleClicked()
    {
        UIPanelManagerClub.GetInstance().OpenPanel("ClubJoinSettingPanel");
    }
}

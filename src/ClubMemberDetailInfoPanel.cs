/*
 * Shows the profile of ClubDataCenter.curSelectedShowDetailMember when opened: job name, level,
 * fight power, contribution, online status and a hero formation grid from
 * ArenaDataCenter.GetOthersFormation. Which management buttons appear depends on the viewer's job
 * template flags, the member's job and whether the member is the viewer. The button handlers show
 * a confirmation notice before sending the expel, abdicate, demote or appoint message, each built
 * from the selected member's uid and the viewer's club ID. Every method reads that shared
 * selection, so it must be set before the panel opens.
 */
using UnityEngine;

public class ClubMemberDetailInfoPanel : UIPanelCtrlBase {

    public UIImageCtrl imgHead;
    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblFightVal;
    public UILabel lblJob;
    public UILabel lblGX;
    public UILabel lblLastLoginTime;
    public UIButton btnRemoveFromClub;
    public UIButton btnSetAsClubLeader;
    public UIButton btnJiangZhi;
    public UIButton btnRenMing;
    public UISuperGrid heroListGrid;
    public GameObject heroItemPerfab;
	
    protected override void _OnOpen(params object[] obj)
    {
        SetBaseMemberData();
        SetGridData();
    }

    public void SetBaseMemberData()
    {
        // With no selected member the labels and buttons keep whatever they showed before.
        if (ClubDataCenter.curSelectedShowDetailMember == null)
        {
            return;
        }

        // jobData is used without a null check below, so the member's title must map to an
        // existing job template.
        JobTemplateVO jobData = JobTemplateVODataCenter.GetTemplateVO(ClubDataCenter.curSelectedShowDetailMember.title, true);
        lblJob.text = StormLocalization.Get(jobData.nameID);
        imgHead.SetImage(ClubDataCenter.curSelectedShowDetailMember.headIcon);
        this.lblName.text = ClubDataCenter.curSelectedShowDetailMember.roleName.ToString();
        this.lblLevel.text = string.Format("Lv.{0}", ClubDataCenter.curSelectedShowDetailMember.roleLv); 
        this.lblFightVal.text = ClubDataCenter.curSelectedShowDetailMember.fightPower.ToString();
        lblGX.text = ClubDataCenter.curSelectedShowDetailMember.totalContribute.ToString();

        if (ClubDataCenter.curSelectedShowDetailMember.isOnline == 1)
        {
            lblLastLoginTime.text = StormLocalization.Get("Club_Member_Online");
        }
        else
        {
            // All three durations are computed, but only the largest nonzero unit is shown; for
            // example, day 0 and hour 3 shows the hours text with 3. If all three are 0, the label
            // keeps its previous text.
            int day = MUtils.GetTimeDurationCompareNow(ClubDataCenter.curSelectedShowDetailMember.lastLoginTime, EmTimeType.DAY);
            int hour = MUtils.GetTimeDurationCompareNow(ClubDataCenter.curSelectedShowDetailMember.lastLoginTime, EmTimeType.HOUR);
            int minute = MUtils.GetTimeDurationCompareNow(ClubDataCenter.curSelectedShowDetailMember.lastLoginTime, EmTimeType.MINUTE);

            if (day > 0)
            {
                lblLastLoginTime.text = string.Format(StormLocalization.Get("Club_Offline_{0}days_Before"), day);
            }
            else if (hour > 0)
            {
                lblLastLoginTime.text = string.Format(StormLocalization.Get("Club_Offline_{0}hours_Before"), hour);
            }
            else if (minute > 0)
            {
                lblLastLoginTime.text = string.Format(StormLocalization.Get("Club_Offline_{0}minutes_Before"), minute);
            }
        }
        
        // Expel needs the viewer's job ID to be numerically lower than the member's title, the
        // expel flag set to 1, and a member other than the viewer; for example, viewer job 1 and
        // member title 3 passes, while equal values fail.
        btnRemoveFromClub.gameObject.SetActive(ClubDataCenter.myJobTempData.jobID < ClubDataCenter.curSelectedShowDetailMember.title && ClubDataCenter.myJobTempData.expel == 1
            && ClubDataCenter.curSelectedShowDetailMember.uid != RoleDataCenter.roleInfoData.roleInfoBean.roleKey);

        btnSetAsClubLeader.gameObject.SetActive(ClubDataCenter.myJobTempData.demise == 1 && ClubDataCenter.curSelectedShowDetailMember.uid != RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
        // Demote requires the member's job ID to be 2 and appoint requires it not to be 2, so at
        // most one of these two buttons can show for a member; neither shows for the viewer's own
        // entry.
        btnJiangZhi.gameObject.SetActive(ClubDataCenter.myJobTempData.demotion ==1 && jobData.jobID == 2 && ClubDataCenter.curSelectedShowDetailMember.uid != RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
        btnRenMing.gameObject.SetActive(ClubDataCenter.myJobTempData.appoint == 1 && jobData.jobID != 2 && ClubDataCenter.curSelectedShowDetailMember.uid != RoleDataCenter.roleInfoData.roleInfoBean.roleKey);

      
    }

    public void SetGridData()
    {
        // Clearing first means a missing formation leaves an empty grid instead of the previous
        // member's heroes.
        heroListGrid.ClearObjList();
        ArenaInfo formationInfo = ArenaDataCenter.GetOthersFormation();

        if (formationInfo == null)
        {
            return;
        }

        heroListGrid.SetInfoList<ArenaHeroInfo>(formationInfo.arenaHeroList, heroItemPerfab);
        // Item clicks are routed by this method-name string, so it must keep matching onItemClick.
        heroListGrid.SetCallBackFunction(gameObject,"onItemClick");
    }

    private void onItemClick(ArenaHeroItemCtrl data)
    {
        if(data == null || ClubDataCenter.curSelectedShowDetailMember == null)
        {
            return;
        }

        // Sends the selected member's uid with the clicked item's hero key.
        ArenaCGMessage.CG_Select_RoleHero(ClubDataCenter.curSelectedShowDetailMember.uid, data.mHeroKey);
    }
	

    public void onRemoveFromClubClick(ArenaHeroItemCtrl data)
    {
        string info = string.Format(StormLocalization.Get("Club_Remove_Member_From_Club"), ClubDataCenter.curSelectedShowDetailMember.roleName);
        // The evict message is sent only if the notice is confirmed, and the uid is read when the
        // confirmation runs, not when the notice opens.
        MUtils.ShowNotice(info, () =>
        {
            ClubCGMessage.CG_Evict_Club(ClubDataCenter.curSelectedShowDetailMember.uid, RoleDataCenter.roleInfoData.roleInfoBean.clubId);
        }, null);
    }


    public void onSetAsLeaderClick(ArenaHeroItemCtrl data)
    {
        // Passing either the club-creation level or VIP threshold is enough; for example, with
        // createLv 30 and createVip 5, a level 20 member with VIP 6 passes. Otherwise a tip is
        // shown with the VIP threshold first and the level second.
        if (ClubDataCenter.curSelectedShowDetailMember.roleLv >= StaticDataCenter.GetClubConstVO().createLv || ClubDataCenter.curSelectedShowDetailMember.vipLv >= StaticDataCenter.GetClubConstVO().createVip)
        {
            MUtils.ShowNotice(StormLocalization.Get("Club_SetAsLeader_ConfirmNotice"), () =>
            {
                ClubCGMessage.CG_Abdicate_Club(ClubDataCenter.curSelectedShowDetailMember.uid, RoleDataCenter.roleInfoData.roleInfoBean.clubId);
            }, null);
        }
        else
        {
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Club_SetAsLeaderLeader_LevelLess"), StaticDataCenter.GetClubConstVO().createVip, StaticDataCenter.GetClubConstVO().createLv), true);
         
        }
        
    }

    public void onJiangZhiClick(ArenaHeroItemCtrl data)
    {
        string info = string.Format(StormLocalization.Get("Club_Confirm_Remove_SecondLeader"), ClubDataCenter.curSelectedShowDetailMember.roleName);
        MUtils.ShowNotice(info, () =>
        {
            // This message takes the club ID first and the member uid second, the reverse of
            // CG_Evict_Club.
            ClubCGMessage.CG_Cancle_ViceLead(RoleDataCenter.roleInfoData.roleInfoBean.clubId, ClubDataCenter.curSelectedShowDetailMember.uid);
        }, null);
    }


    public void onRenMingClick(ArenaHeroItemCtrl data)
    {
        string info = string.Format(StormLocalization.Get("Club_Confirm_RenMing_SecondLeader"), ClubDataCenter.curSelectedShowDetailMember.roleName);
        MUtils.ShowNotice(info, () =>
        {
            ClubCGMessage.CG_Appoint_ViceLead(RoleDataCenter.roleInfoData.roleInfoBean.clubId, ClubDataCenter.curSelectedShowDetailMember.uid);
        }, null);
    }
}

/*
 * Handles club messages by storing them in ClubDataCenter, opening or closing club panels, showing
 * tips, or asking for fresh data. Several admin replies (evict, abdicate, replace leader, appoint
 * or cancel vice leader, accept) do not apply the change locally; they call
 * RequestClubMemberLstInfo(true) so the member list is fetched again. Leaving or dissolving clears
 * ClubDataCenter, ClubRedPacketDataCenter, ClubBattleDataCenter and ClubShakeDiceDataCenter before
 * switching to the city scene. Panels are opened through UIPanelManagerClub or
 * UIPanelManagerMainCity depending on the handler.
 */
using WeltaTra;
using UnityEngine;

public class ClubGCHandler
{
    public static void GC_Enter_Club(GC_Enter_Club_Msg msg)
    {
        // The message content is not read, and entering only starts the club scene.
        Main.StartClubScene();
    }

    public static void GC_Load_Club_Info(GC_Load_Club_Info_Msg msg)
    {
        ClubDataCenter.SetClubPublicInfo(msg);
    }

    public static void GC_Load_Club_Log_Info(GC_Load_Club_Log_Info_Msg msg)
    {
        ClubDataCenter.UpdateClubLogInfo(msg.logInfoList);
    }

    public static void GC_Update_Club_Info(GC_Update_Club_Info_Msg msg)
    {
        ClubDataCenter.UpdateClubPublicInfo(msg.clubInfo);
    }

    public static void GC_Update_My_Club_Info(GC_Update_My_Club_Info_Msg msg)
    {
        ClubDataCenter.UpdateClubPersonalInfo(msg.myInfo);
    }

    public static void GC_Update_Club_Notice_Info(GC_Update_Club_Notice_Info_Msg msg)
    {
        ClubDataCenter.UpdateClubNoticeInfo(msg.noticeInfo);
    }

    public static void GC_Update_Club_Log_Info(GC_Update_Club_Log_Info_Msg msg)
    {
        ClubDataCenter.UpdateClubLogSingleInfo(msg.logInfo);
    }

    public static void GC_Out_Club(GC_Out_Club_Msg msg)
    {
    }

    public static void GC_Club_List_Info(GC_Club_List_Info_Msg msg)
    {
        ClubDataCenter.AddClubInfoBean(msg.page, msg.clubList);
    }

    public static void GC_Show_Club_Info(GC_Show_Club_Info_Msg msg)
    {
        // The whole message is handed to the detail panel as its open argument.
        UIPanelManagerClub.GetInstance().OpenPanel("ClubDetailInfoPanel", msg);
    }

    public static void GC_Join_Club(GC_Join_Club_Msg msg)
    {
        // Only states 2 and 1 are acted on below, so for any other state this log line is the only
        // effect.
        TDDebug.LogClub("加入或申请加入门派返回 clubId = " + msg.clubId + " state = " + msg.state);
        //申请入口
        if (msg.state == 2)
        {
            // State 2 updates the stored list bean for this clubId without entering the club.
            ClubDataCenter.UpdateClubInfoBeanState(msg.clubId);
        }
            //加入门派
            //需要发消息
        else if (msg.state == 1)
        {
            // State 1 shows a notice through ShowNoticeWithoutCancel, and
            // CG_Enter_Club(msg.clubId) runs only from the delegate, after the player confirms.
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("Club_Apply_OK_PleaseEnter"),
                delegate { ClubCGMessage.CG_Enter_Club(msg.clubId); });
        }
    }

    public static void GC_ReFresh_Club_Name(GC_ReFresh_Club_Name_Msg msg)
    {
        // The same reply opens a different panel depending on the scene: ClubCreateUIPanel when in
        // the city and ClubNamePanel otherwise, each given the name and flag.
        if (Main.IsInCity())
            UIPanelManagerMainCity.GetInstance().OpenPanel("ClubCreateUIPanel", msg.clubName,
                msg.clubFlag);
        else
            UIPanelManagerClub.GetInstance().OpenPanel("ClubNamePanel", msg.clubName, msg.clubFlag);
    }

    public static void GC_Create_Club(GC_Create_Club_Msg msg)
    {
        // As with joining, the club is entered only from the notice's delegate, using the new
        // clubId.
        MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("Club_Create_OK_PleaseEnter"),
            delegate { ClubCGMessage.CG_Enter_Club(msg.clubId); });
    }

    public static void GC_Search_Club(GC_Search_Club_Msg msg)
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("ClubAddUIPanel", msg);
    }

    public static void GC_Get_Club_Member_Info(GC_Get_Club_Member_Info_Msg msg)
    {
        ClubDataCenter.SetClubMemberList(msg.clubMemberList);
    }

    public static void GC_Get_Apply_Info(GC_Get_Apply_Info_Msg msg)
    {
        ClubDataCenter.SetApplyClubMemberList(msg.applyMemberList);
    }

    public static void GC_Modify_Club_Name(GC_Modify_Club_Name_Msg msg)
    {
        // If the name panel instance is null, this reply has no visible effect.
        if (ClubNamePanel.instance != null)
        {
            ClubNamePanel.instance.OnNameSucceed();
        }
    }

    public static void GC_Modify_Club_Notice(GC_Modify_Club_Notice_Msg msg)
    {
        UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_Success"));
    }

    public static void GC_Modify_Club_Affiche(GC_Modify_Club_Affiche_Msg msg)
    {
        UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_Success"));
    }

    public static void GC_Modify_Club_Apply(GC_Modify_Club_Apply_Msg msg)
    {
        // The join settings panel is closed after the tip is shown.
        UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_Success"));
        //删除设置面板
        UIPanelManagerClub.GetInstance().ClosePanel("ClubJoinSettingPanel", false);
    }

    public static void GC_Get_Contribute_State(GC_Get_Contribute_State_Msg msg)
    {
        ClubDataCenter.GetContributState(msg);
    }

    public static void GC_Get_Score_Reward(GC_Get_Score_Reward_Msg msg)
    {
        ClubDataCenter.GetScoreReward(msg);
    }

    public static void GC_Contribution(GC_Contribution_Msg msg)
    {
        ClubDataCenter.GetContribution(msg);
    }

    public static void GC_Quit_Club(GC_Quit_Club_Msg msg)
    {
        // All four data centers are cleared before StartCityScene. GC_Dissolve_Club repeats the
        // same steps after its tip, so changes to one should be mirrored in the other.
        ClubDataCenter.RemoveAllData();
        ClubRedPacketDataCenter.RemoveAllData();
        ClubBattleDataCenter.RemoveAllData();
        ClubShakeDiceDataCenter.RemoveAllData();
        Main.StartCityScene();
    }

    public static void GC_Evict_Club(GC_Evict_Club_Msg msg)
    {
        // The member list is re-requested with true instead of removing the member locally, and
        // ClubRoleOwnHeroPanel is closed.
        ClubDataCenter.RequestClubMemberLstInfo(true);
        UIPanelManagerClub.GetInstance().ClosePanel("ClubRoleOwnHeroPanel", false);
    }

    public static void GC_Abdicate_Club(GC_Abdicate_Club_Msg msg)
    {
        UIPopTipsManager.PopText(StormLocalization.Get("ClubAbdicate_Success"));
        ClubDataCenter.RequestClubMemberLstInfo(true);
        UIPanelManagerClub.GetInstance().ClosePanel("ClubRoleOwnHeroPanel", false);
    }

    public static void GC_Replace_Lead(GC_Replace_Lead_Msg msg)
    {
        UIPopTipsManager.PopText(StormLocalization.Get("ClubReplaceLeader_Success"));
        ClubDataCenter.RequestClubMemberLstInfo(true);
    }

    public static void GC_Accept_Apply(GC_Accept_Apply_Msg msg)
    {
        //处理接受请求逻辑，分有两种情况
        //1.在门派中显示一个信息，说明处理请求成功
        //2.请求被拒绝，在底部显示某某已经有戏帮派了
        if (msg.applyState == 0)
        {
            //请求申请的玩家信息，和门派可加入玩家信息
            ClubDataCenter.RequestClubMemberLstInfo(true);
        }
        else
        {
            // Any non-zero applyState shows the in-other-club tip and skips the member list
            // refresh.
            UIPopTipsManager.PopText(StormLocalization.Get("Club_Apply_Role_InOtherClub"));
        }

        // This runs for zero and non-zero applyState alike, so the apply list is always fetched
        // again.
        ClubDataCenter.RequestApplyClubMemberInfo(true);
    }

    public static void GC_Reject_Apply(GC_Reject_Apply_Msg msg)
    {
        //其实不需要做什么，只需要重新请求申请该玩家信息
        ClubDataCenter.RequestApplyClubMemberInfo(true);
    }

    public static void GC_Show_Club_Rank(GC_Show_Club_Rank_Msg msg)
    {
        ClubDataCenter.ClubShowRank(msg);
    }

    public static void GC_Get_Club_Id(GC_Get_Club_Id_Msg msg)
    {
        // A clubId of 0 opens ClubAddUIPanel, while any other id goes straight to CG_Enter_Club
        // without a prompt.
        if (msg.clubId == 0)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ClubAddUIPanel");
        }
        else
        {
            ClubCGMessage.CG_Enter_Club(msg.clubId);
        }
    }

    public static void GC_Appoint_ViceLead(GC_Appoint_ViceLead_Msg msg)
    {
        // The role panel is closed first, then the tip is shown, then the member list is fetched
        // again; GC_Cancle_ViceLead follows the same order.
        UIPanelManagerClub.GetInstance().ClosePanel("ClubRoleOwnHeroPanel", false);
        UIPopTipsManager.PopText(StormLocalization.Get("Club_Set_SecondLeader_ok"));
        ClubDataCenter.RequestClubMemberLstInfo(true);
    }

    public static void GC_Cancle_ViceLead(GC_Cancle_ViceLead_Msg msg)
    {
        UIPanelManagerClub.GetInstance().ClosePanel("ClubRoleOwnHeroPanel", false);
        UIPopTipsManager.PopText(StormLocalization.Get("Club_Remove_SecondLeader_ok"));
        ClubDataCenter.RequestClubMemberLstInfo(true);
    }

    public static void GC_Dissolve_Club(GC_Dissolve_Club_Msg reader)
    {
        UIPopTipsManager.PopText(StormLocalization.Get("Club_Dissolve_ok"));
        ClubDataCenter.RemoveAllData();
        ClubRedPacketDataCenter.RemoveAllData();
        ClubBattleDataCenter.RemoveAllData();
        ClubShakeDiceDataCenter.RemoveAllData();
        Main.StartCityScene();
    }

    /// <summary>
    /// 门派boss信息
    /// </summary>
    public static void GC_CLUBBOSS_DATA(GC_CLUBBOSS_DATA_Msg msg)
    {
        // The five boss handlers from here on each pass their whole message to ClubDataCenter.
        ClubDataCenter.GetClubBossData(msg);
    }

    /// <summary>
    /// 挑战门派boss
    /// </summary>
    public static void GC_CLUBBOSS_DARE(GC_CLUBBOSS_DARE_Msg msg)
    {
        ClubDataCenter.GetChallengeClubBossData(msg);
    }

    /// <summary>
    /// 获取个人伤害排行数据
    /// </summary>
    public static void GC_HURT_RANK_DATA(GC_HURT_RANK_DATA_Msg msg)
    {
        ClubDataCenter.GetBossHurtRankData(msg);
    }

    /// <summary>
    /// 获取门派伤害排行数据
    /// </summary>
    public static void GC_CLUB_HURT_RANK_DATA(GC_CLUB_HURT_RANK_DATA_Msg msg)
    {
        ClubDataCenter.GetClubBossHurtRankData(msg);
    }

    /// <summary>
    /// 购买挑战次数
    /// </summary>
    public static void GC_BUY_DARE_NUM(GC_BUY_DARE_NUM_Msg msg)
    {
        ClubDataCenter.GetClubBossBuyTimesData(msg);
    }
}

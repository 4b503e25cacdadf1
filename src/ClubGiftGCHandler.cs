/// <summary>
/// Applies red-packet messages to ClubRedPacketDataCenter and opens the matching club panels. The
/// load message fills everything at once: send and get counts first, then three lists (my gifts,
/// club gifts and role gift history). Later update messages each pass a single list, along with
/// operType where the message has one; how an operType is applied is decided inside the data
/// center. After a send, the send count is updated. Only if ChoosedSendPacketCtrl is set is the
/// reward panel rebuilt from that control's first reward type, id and amount.
/// ClubRedPacketSendChoosePanel is closed either way. After a pick, the reward list is refilled
/// from msg.reward and handed to ClubRedPacketPanel's pick animation. Rank type 1 opens the
/// send-total panel, 2 opens the pick-total panel, and any other value opens nothing.
/// </summary>
public class ClubGiftGCHandler
{
    /// <summary>
    /// 红包数据
    /// </summary>
    public static void GC_Load_Club_Gift_Info(GC_Load_Club_Gift_Info_Msg msg)
    {
        ClubRedPacketDataCenter.UpdateCPSendTimes(msg.sendTimes);
        ClubRedPacketDataCenter.UpdateCPGetTimes(msg.getTimes);
        //红包列表
        ClubRedPacketDataCenter.SetCPMyGiftInfoList(msg.myGiftInfoList);
        //红包领取
        ClubRedPacketDataCenter.SetCPClubGiftInfoList(msg.clubGiftInfoList);
        //共领历史
        ClubRedPacketDataCenter.SetCPRoleGiftInfoList(msg.roleGiftInfoList);
    }

    /// <summary>
    /// 玩家领取红包历史列表
    /// </summary>
    public static void GC_Update_GetClubGift(GC_Update_GetClubGift_Msg msg)
    {
        ClubRedPacketDataCenter.UpdateCPRoleGiftInfoList(msg.operType, msg.roleGiftInfoList);
    }

    /// <summary>
    /// 红包列表
    /// </summary>
    public static void GC_Update_MyGetClubGift(GC_Update_MyGetClubGift_Msg msg)
    {
        ClubRedPacketDataCenter.UpdateCPMyGiftInfoList(msg.clubGiftInfoList);
    }

    /// <summary>
    /// 红包领取列表
    /// </summary>
    public static void GC_Update_ClubGiftInfo(GC_Update_ClubGiftInfo_Msg msg)
    {
        ClubRedPacketDataCenter.UpdateCPClubGiftInfoList(msg.operType, msg.myGiftInfoList);
    }

    /// <summary>
    /// 发红包
    /// </summary>
    public static void GC_SendClubGift(GC_SendClubGift_Msg msg)
    {
        UIPopTipsManager.PopText(StormLocalization.Get("ClubRedPackage_SendRP_Succeed"));
        //更新发红包次数
        ClubRedPacketDataCenter.UpdateCPSendTimes(msg.sendTimes);
        if (ClubRedPacketDataCenter.ChoosedSendPacketCtrl != null)
        {
            CommonRewardPanel.Clear();
            CommonRewardPanel.NewItem(ClubRedPacketDataCenter.ChoosedSendPacketCtrl.clubFeeTempData.rewardType1,
                ClubRedPacketDataCenter.ChoosedSendPacketCtrl.clubFeeTempData.rewardID1,
                ClubRedPacketDataCenter.ChoosedSendPacketCtrl.clubFeeTempData.rewardNum1);
            CommonRewardPanel.ShowList();
        }

        //删选界面
        UIPanelManagerClub.GetInstance().ClosePanel("ClubRedPacketSendChoosePanel", false);
    }

    /// <summary>
    /// 领红包
    /// </summary>
    public static void GC_GetClubGift(GC_GetClubGift_Msg msg)
    {
        //更新领红包次数
        ClubRedPacketDataCenter.UpdateCPGetTimes(msg.getTimes);
        //创建奖励
        CommonRewardPanel.Clear();
        CommonRewardPanel.NewItem(msg.reward);
        ClubRedPacketPanel.Instance.PlayPickRPAnimation(CommonRewardPanel.rewardList);
    }

    public static void GC_Show_RoleSendGiftRank(GC_Show_RoleSendGiftRank_Msg msg)
    {
        //发红包 //领红包
        if (msg.rankType == 1)
        {
            UIPanelManagerClub.GetInstance().OpenPanel("ClubRPSendTotalRankPanel", msg);
        }
        else if (msg.rankType == 2)
        {
            UIPanelManagerClub.GetInstance().OpenPanel("ClubRPPickTotalRankPanel", msg);
        }
    }

    public static void GC_Show_GiftRewardInfo(GC_Show_GiftRewardInfo_Msg msg)
    {
        UIPanelManagerClub.GetInstance().OpenPanel("ClubRPPickRankListPanel", msg);
    }
}

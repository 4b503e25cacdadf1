/*
 * Club red-packet panel with three tabs (club packets, send and pick), each backed by a page
 * object with its own open and close methods. Opening resets the remembered tab, selects the first
 * tab and subscribes to role red-packet data to toggle the pickable marker. Closing closes all
 * three pages and drops that subscription. Awake sets the static Instance to this panel.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 公会红包面板
/// </summary>
public class ClubRedPacketPanel : UIPanelCtrlBase {

    /// <summary>
    /// Tab indices, as passed to SelectTab and compared in OnTabSelected.
    /// </summary>
    public const int TAB_INDEX_CLUB_REDPACKET_PAGE = 0;
    public const int TAB_INDEX_SEND_REDPACKET_PAGE = 1;
    public const int TAB_INDEX_PICK_REDPACKET_PAGE = 2;

    public static ClubRedPacketPanel Instance;

    public UITabCtrl tabCtrl;
    public ClubRedPacketClubPage clubRedPackagePage;
    public ClubRedPacketSendPage sendRedPackagePage;
    public ClubRedPacketPickPage pickRedPackagePage;
    // 领取红包提示
    public GameObject objCanPickCount;

    public UIParticleEffect pickRPPreEffect;
    public const float pickRPPreEffectTime = 2.0f;
    
	private int curSelTab;
    /// <summary>
    /// Keeps its own copy of the last reward list so that ShowPickRPResult can show the same
    /// rewards again.
    /// </summary>
    private List<RewardData> pickRPRewardList = new List<RewardData>();

    void Awake() {
        Instance = this;
    }


	protected override void _OnOpen(params object[] obj)
	{
		// Reset to -1 so that a later OnTabSelected with tab 0 is not mistaken for a repeat of the
		// tab left selected when the panel last closed.
		curSelTab = -1;
        tabCtrl.SelectTab(TAB_INDEX_CLUB_REDPACKET_PAGE);
		DynamicDataCenter.RequestData(EmDataType.CLUB_ROLE_REDPACKET_INFO, UpdateCanPickRedPoint, true);
	}

	protected override void _OnClose()
	{
   	    clubRedPackagePage.CloseThisPanel();
        sendRedPackagePage.CloseThisPanel();
        pickRedPackagePage.CloseThisPanel();
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_ROLE_REDPACKET_INFO, UpdateCanPickRedPoint);
	}

    /// <summary>
    /// tab栏点击
    /// </summary>
    /// <param name="select"></param>
    public void OnTabSelected(int select) {
        // Selecting the current tab again returns early, so no page is reopened and no data
        // request is repeated.
        if (curSelTab == select) {
            return;
        }

        curSelTab = select;

        // A value of -1 closes every page. Any index other than -1 and the three constants updates
        // curSelTab without opening or closing anything.
        if (curSelTab == -1) {
            clubRedPackagePage.CloseThisPanel();
            sendRedPackagePage.CloseThisPanel();
            pickRedPackagePage.CloseThisPanel();
        }
        if (curSelTab == TAB_INDEX_CLUB_REDPACKET_PAGE) {
            clubRedPackagePage.OpenThisPanel();
            sendRedPackagePage.CloseThisPanel();
            pickRedPackagePage.CloseThisPanel();
        } else if (curSelTab == TAB_INDEX_SEND_REDPACKET_PAGE) {
            clubRedPackagePage.CloseThisPanel();
            sendRedPackagePage.OpenThisPanel();
            pickRedPackagePage.CloseThisPanel();
        } else if (curSelTab == TAB_INDEX_PICK_REDPACKET_PAGE) {
            clubRedPackagePage.CloseThisPanel();
            sendRedPackagePage.CloseThisPanel();
            pickRedPackagePage.OpenThisPanel();
        }
    }



    /// <summary>
    /// 更新领取红包提示红点
    /// </summary>
    /// <param name="objs"></param>
    private void UpdateCanPickRedPoint(params object[] objs) {
        
        
        objCanPickCount.SetActive(ClubRedPacketDataCenter.IsRoleHaveCanGetRoleRedPacket());
    }


    /// <summary>
    /// 播放领取红包动画
    /// </summary>
    /// <param name="rewardList">领红包获得的奖励</param>
    public void PlayPickRPAnimation(List<RewardData> rewardList) {
        
        // Cleared and refilled item by item, so the stored list stays the same object and later
        // changes to the caller's list do not affect it.
        pickRPRewardList.Clear();
        foreach (RewardData reward in rewardList) {
            pickRPRewardList.Add(reward);
        }
        UIPanelManagerGlobal.GetInstance().OpenPanel("CommonRewardPanel", pickRPRewardList);
    }

    /// <summary>
    /// 显示领取红包的结果
    /// </summary>
    public void ShowPickRPResult() {

        // Shows the list from the last PlayPickRPAnimation call, or an empty list if that method
        // has not been called yet.
        UIPanelManagerGlobal.GetInstance().OpenPanel("CommonRewardPanel", pickRPRewardList);
    }

}

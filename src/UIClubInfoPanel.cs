/*
 * Hosts the club info window with four tab pages: detail, member, check and log. Opening resets
 * the tab state, selects the first tab and subscribes to the personal club data, which decides
 * whether the check tab appears, and to the applicant list, which drives the pending-count badge.
 * Closing removes both subscriptions and closes every page. OnTabSelected opens the chosen page
 * and closes the other three.
 */
using UnityEngine;

public class UIClubInfoPanel : UIPanelCtrlBase {
	public const int TAB_INDEX_DETAIL_PAGE = 0;
	public const int TAB_INDEX_MEMBER_PAGE = 1;
	public const int TAB_INDEX_CHECK_PAGE = 2;
	public const int TAB_INDEX_LOG_PAGE = 3;

	public UITabCtrl tabCtrl;
	public UIClubInfoDetailPage detailPage;
	public UIClubInfoMemberPage memberPage;
	public UIClubInfoCheckPage checkPage;
	public UIClubInfoLogPage logPage;

	public UILabel lblCheckCount;
	public GameObject objCheckCount;

	public UITextureCtrl roleImage;

	/// <summary>
	/// Log tab button positions: pos1, the higher one, is used when the check tab is hidden, and
	/// pos2 when it is shown.
	/// </summary>
	public static Vector3 logCellButtonPos1 = new Vector3(426, -40, 0);
	public static Vector3 logCellButtonPos2 = new Vector3(426, -140, 0);

	int curSelTab = -1;
	protected override void _OnOpen(params object[] obj){
		// Resetting to -1 keeps the same-tab guard in OnTabSelected from ignoring a new selection
		// of tab 0 after the panel is reopened.
		curSelTab = -1;
		tabCtrl.SelectTab (0);

		DynamicDataCenter.RequestData (EmDataType.CLUB_PERSONAL_INFO,
		                               UpdateCheckPrivilege, true);

		ClubDataCenter.applyClubMemberReceivedCallBack += UpdateClubMemberGridUI;
		ClubDataCenter.RequestApplyClubMemberInfo (false);

		if (roleImage != null) {
			roleImage.SetTexture (9000010);
		}
	}

	protected override void _OnClose(){
		DynamicDataCenter.RemoveCallBack (EmDataType.CLUB_PERSONAL_INFO,
		                                  UpdateCheckPrivilege);

		ClubDataCenter.applyClubMemberReceivedCallBack -= UpdateClubMemberGridUI;

		detailPage.CloseThisPanel ();
		memberPage.CloseThisPanel ();
		checkPage.CloseThisPanel ();
		logPage.CloseThisPanel ();
	}

	void UpdateClubMemberGridUI(params object[] obj)
	{
		// The badge is hidden when there are no applicants; for example, 3 pending applications
		// show the badge with "3".
		objCheckCount.SetActive (ClubDataCenter.applyClubMemberList.Count != 0);
		lblCheckCount.text = ClubDataCenter.applyClubMemberList.Count.ToString ();
	}

	void UpdateCheckPrivilege(params object[] objs){
		//当审核权限关闭，直接关闭UITabCell
		tabCtrl.cellList [2].gameObject.SetActive (ClubDataCenter.myJobTempData.agree == 1);
		// Only agree == 1 shows the check tab and moves the log tab down; any other value hides
		// the check tab.
		tabCtrl.cellList [3].transform.localPosition = ClubDataCenter.myJobTempData.agree == 1 ? logCellButtonPos2 : logCellButtonPos1;
	}

	public void OnTabSelected(int select){
		if (curSelTab == select) {
			return;
		}
		curSelTab = select;
			
		// -1 closes all four pages; an index outside 0-3 other than -1 updates curSelTab but opens
		// and closes nothing.
		if (curSelTab == -1) {
			detailPage.CloseThisPanel ();
			memberPage.CloseThisPanel ();
			checkPage.CloseThisPanel ();
			logPage.CloseThisPanel ();
		}
		else if (curSelTab == TAB_INDEX_DETAIL_PAGE) {
			detailPage.OpenThisPanel ();
			memberPage.CloseThisPanel ();
			checkPage.CloseThisPanel ();
			logPage.CloseThisPanel ();
		} else if (curSelTab == TAB_INDEX_MEMBER_PAGE) {
			detailPage.CloseThisPanel ();
			memberPage.OpenThisPanel ();
			checkPage.CloseThisPanel ();
			logPage.CloseThisPanel ();
		} else if (curSelTab == TAB_INDEX_CHECK_PAGE) {
			detailPage.CloseThisPanel ();
			memberPage.CloseThisPanel ();
			checkPage.OpenThisPanel ();
			logPage.CloseThisPanel ();
		} else if (curSelTab == TAB_INDEX_LOG_PAGE) {
			detailPage.CloseThisPanel ();
			memberPage.CloseThisPanel ();
			checkPage.CloseThisPanel ();
			logPage.OpenThisPanel ();
		}
	}
}

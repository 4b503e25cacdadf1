/*
 * Lets the player browse and search clubs to join. Opened with a search-result message as the
 * first argument, it shows only that result list. Opened without arguments, it subscribes to
 * ClubDataCenter's list-received event, requests page 1, and draws the all-clubs grid, which is
 * redrawn each time a page arrives. As the grid shows rows, it calls RequestPageClubInfo, which
 * requests the neighbouring pages. Clicking a row requests that club's details, and the create
 * button checks level or VIP thresholds before asking for a random club name.
 */
using System.Collections.Generic;
using UnityEngine;
using com.belsara.fengbao.message;

public class ClubAddUIPanel : UIPanelCtrlBase
{
	public GameObject noticeNoSearchResult;			// 无搜索结果
	public GameObject allClubObjLst;				// 所有工会的节点（下层含显示工会列表）
	public GameObject searchResultClubObjLst;		// 搜索结果显示节点（下层含显示搜索的工会列表）
	public UISuperGrid allClubGrid;
	public UISuperGrid searchResultClubGrid;
	public UIInput inputSearchTxt;

	public GameObject prefabCommunityaddItem;

	/// <summary>
	/// -1 means no page has been picked yet, so the first grid callback always passes the same-page
	/// check.
	/// </summary>
	private short curShowPage = -1;                  // 当前显示的列表页码

	protected override void _OnOpen(params object[] obj){
		if (obj != null && obj.Length > 0) {
			GC_Search_Club_Msg tmp = (GC_Search_Club_Msg)obj[0];
			UpdateSearchResultCommunityItemGridUI (tmp.clubList);
		} else {
			// The subscription is made before the request, so the list is redrawn when page data
			// arrives. The immediate redraw uses whatever list is already cached.
			ClubDataCenter.clubListReceivedCallBack += UpdateCommunityItemGridUI;
			ClubDataCenter.RequestPageClubInfo (1);
			curShowPage = -1;
			UpdateCommunityItemGridUI ();
		}
	}

	protected override void _OnClose(){
		// Unsubscribing stops redraws while closed. The following call also switches back to the
		// all-clubs view.
		ClubDataCenter.clubListReceivedCallBack -= UpdateCommunityItemGridUI;
		UpdateCommunityItemGridUI ();
	}
	
	#region 更新列表界面
	
	private void UpdateSearchResultCommunityItemGridUI(List<ClubInfoBean> club)
	{
		allClubObjLst.gameObject.SetActive (false);
		searchResultClubObjLst.gameObject.SetActive (true);

		// A null list leaves the search view visible but does not touch the grid or the no-result
		// notice.
		if (club == null)
			return;

		noticeNoSearchResult.SetActive (club.Count == 0);
		// The last argument is true only while the grid has no items yet.
		searchResultClubGrid.SetInfoList<ClubInfoBean> (club, prefabCommunityaddItem, false, searchResultClubGrid.itemInfoCount==0);
		searchResultClubGrid.SetCallBackFunction (base.gameObject, "OnCommunityAddItemClicked", true);
	}
	
	private void UpdateCommunityItemGridUI(params object[] obj)
	{
		allClubObjLst.gameObject.SetActive (true);
		searchResultClubObjLst.gameObject.SetActive (false);

		if (ClubDataCenter.showClubInfoLst == null)
			return;

		// Clearing onShowItem before adding RequestPageClubInfo keeps repeated redraws from
		// subscribing it more than once.
		allClubGrid.onShowItem = null;
		allClubGrid.onShowItem += RequestPageClubInfo;
		allClubGrid.SetInfoList<ClubInfoBean> (ClubDataCenter.showClubInfoLst, prefabCommunityaddItem, false, allClubGrid.itemInfoCount==0);
		allClubGrid.SetCallBackFunction (base.gameObject, "OnCommunityAddItemClicked", true);
	}

	// 点击公会项响应---查看请求公会信息
	public void OnCommunityAddItemClicked(ClubAddItemCtrl ctrl)
	{
		if (ctrl != null && ctrl.clubInfo != null) {
			ClubCGMessage.CG_Show_Club_Info (ctrl.clubInfo.id);
		}
	}
	
	#endregion

	#region UI响应事件
	
	// 搜索公会
	public void OnBtnSearchClubClicked(){
		// Skips empty input and the localized hint text, which the label can hold instead of typed
		// text.
		if (string.IsNullOrEmpty (inputSearchTxt.label.text) || inputSearchTxt.label.text == StormLocalization.Get ("CommunityAdd_search_infomation"))
			return;
		ClubCGMessage.CG_Search_Club (inputSearchTxt.label.text);
	}
	
	// 创建公会
	public void OnBtnCreatClubClicked(){
		// Either enough level or enough VIP is sufficient. The static flag makes the create panel
		// reset its form on its next open.
		if (RoleDataCenter.roleInfoData.roleInfoBean.lv >= StaticDataCenter.GetClubConstVO ().createLv 
			|| RoleDataCenter.roleInfoData.roleInfoBean.vipLv >= StaticDataCenter.GetClubConstVO ().createVip) {
			ClubCreateUIPanel.isOpenPanel = true;
			ClubCGMessage.CG_ReFresh_Club_Name ();
		} else {
			UIPopTipsManager.PopText (string.Format (StormLocalization.Get ("Club_Create_Club_Condition"), StaticDataCenter.GetClubConstVO ().createVip, StaticDataCenter.GetClubConstVO ().createLv));
		}
	}
	
	// 请求下一页数据
	public void RequestPageClubInfo(int dataIndex)
	{
		TDDebug.LogClub ("UISuperGrid回调：" + dataIndex);
		// Pages hold 10 rows, so dataIndex 0–9 is page 1 and dataIndex 25 is page 3. For page 3
		// this requests pages 2 and 4, and for page 1 it requests pages 0 and 2. The current page
		// itself is not requested here.
		int page = dataIndex / 10 + 1;
		if (curShowPage == page)
			return;
		
		curShowPage = (short)page;

        ClubDataCenter.RequestPageClubInfo((short)(curShowPage - 1));
        ClubDataCenter.RequestPageClubInfo((short)(curShowPage + 1));
	}
	
	// 输入框改变时调用，如果没有则关闭搜索结果窗口
	public void OnSearchTextChanged()
	{
		// Clearing the search box returns to the all-clubs view. Typing shows the search view with
		// the no-result notice hidden until a result arrives.
		if (string.IsNullOrEmpty (inputSearchTxt.label.text)) {
			allClubObjLst.gameObject.SetActive (true);
			searchResultClubObjLst.gameObject.SetActive (false);
		} else {
			allClubObjLst.gameObject.SetActive (false);
			noticeNoSearchResult.SetActive (false);
			searchResultClubObjLst.gameObject.SetActive (true);
		}
	}

    #endregion
}

/*
 * Shows the club's member list in a grid. Opening subscribes to the member-list callback before
 * requesting the list, each reply refills the grid, and a clicked item becomes the selected member
 * whose hero display is then requested; closing unsubscribes.
 */
using UnityEngine;

public class UIClubInfoMemberPage : MonoBehaviour {
	public UISuperGrid allClubMemberGrid;
	public GameObject prefabMemberItem;
	public void OpenThisPanel()
	{
		ClubDataCenter.clubMemberReceivedCallBack += UpdateClubMemberGridUI;
		ClubDataCenter.RequestClubMemberLstInfo (false);
		this.gameObject.SetActive (true);
	}
    
	public void CloseThisPanel()
	{
		ClubDataCenter.clubMemberReceivedCallBack -= UpdateClubMemberGridUI;
		this.gameObject.SetActive(false);
	}
	
	void UpdateClubMemberGridUI(params object[] obj)
	{
		if(ClubDataCenter.myClubMemberList == null)
			return;

		allClubMemberGrid.SetInfoList<ClubMemberInfoBean>(ClubDataCenter.myClubMemberList,
		                                                  prefabMemberItem, false, false);
		// The grid calls the handler by this method name, so renaming OnClubMemberItemClicked
		// stops item clicks from arriving.
		allClubMemberGrid.SetCallBackFunction (this.gameObject, "OnClubMemberItemClicked");
	}
	
	public void OnClubMemberItemClicked(ClubMemberItemCtrl ctrl)
	{
		if (ctrl != null && ctrl.clubMemberInfo != null) 
		{
			ClubDataCenter.curSelectedShowDetailMember = ctrl.clubMemberInfo;
			ArenaCGMessage.CG_Show_RoleHero(ctrl.clubMemberInfo.uid, true);
		}
	}
}

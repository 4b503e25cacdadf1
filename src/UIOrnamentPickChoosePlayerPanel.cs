/*
 * Lists the roles that can be grabbed from for one ornament template and lets the player refresh
 * that list on a cooldown. OnOpen empties the grid and asks the server for roles through
 * OrnamentCGMessage.CG_Grab_RoleList with 0, and UpdateGridUI fills the grid when the reply
 * arrives. OnBtnHuanYiPiClicked repeats the request with 1 and starts a 10-second cooldown, which
 * Update counts down in real time. After each fill, the guide mount point is placed on the
 * btnQiangDuo of the first row in sorted order.
 */
using System.Collections.Generic;
using UnityEngine;
using FengBao_StaticData;

public class UIOrnamentPickChoosePlayerPanel : MonoBehaviour
{
	public UISuperGrid grid;
	public GameObject prefabPlayerListItem;
	public UIButton btnChangeOneBat;
	public UILabel lblConsumeJingLi;
	public UILabel lblChangeCD;
	public GuideMountPointCtrl grabMountPoint;
	/// <summary>
	/// Seconds left on the refresh cooldown; any value at or below zero means no cooldown is
	/// running, and that is what lets the refresh button send.
	/// </summary>
	private float freeCDTime = -1f;
	/// <summary>
	/// realtimeSinceStartup at the last cooldown tick; Update subtracts the time elapsed since it
	/// and then moves it forward.
	/// </summary>
	private float beginCDTime;
	public OrnamentsTemplateVO curOrnamentChipsTemVO;
	private GC_Grab_RoleInfoList_Msg roleInfoList;
	private List<OrnamentRoleInfoItemData> dataList = new List<OrnamentRoleInfoItemData>();

	public static bool isGoingToPvp=false;

	public void OnOpen(OrnamentsTemplateVO info)
	{
		isGoingToPvp=false;
		gameObject.SetActive(true);
		grabMountPoint.gameObject.SetActive(false);
		curOrnamentChipsTemVO = info;
		// The grid is emptied before the request goes out, so rows from a previously chosen
		// ornament don't show while the reply is pending.
		dataList.Clear();
		grid.SetInfoList<OrnamentRoleInfoItemData>(dataList, prefabPlayerListItem, false, false);
		OrnamentCGMessage.CG_Grab_RoleList(curOrnamentChipsTemVO.ornamentsID, 0, true);
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
		if (grabMountPoint != null)
		{
			grabMountPoint.gameObject.SetActive(false);
		}
	}

	public void UpdateGridUI(GC_Grab_RoleInfoList_Msg msg)
	{
		roleInfoList = msg;
		lblConsumeJingLi.text = (StaticDataCenter.GetConstVO().energyConsumption).ToString();
		List<RoleInfo> infoList = roleInfoList.grabRoleInfoList;
		dataList.Clear();
		if (infoList != null)
		{
			foreach (RoleInfo roleInfo in infoList)
			{
				OrnamentRoleInfoItemData orData = new OrnamentRoleInfoItemData();
				orData.data = roleInfo;
				orData.ornamentChipsTemVO = curOrnamentChipsTemVO;
				dataList.Add(orData);
			}
		}
		// Sorted in place before binding, so index 0 below is the first row after sorting, not the
		// first role in the reply.
		Rank(ref dataList);
		grid.SetInfoList<OrnamentRoleInfoItemData>(dataList, prefabPlayerListItem, false, true);
		grid.SetCallBackFunction(gameObject, null, true);

		if (dataList.Count > 0)
		{
			// Relies on the grid having created an item object for the first entry of the
			// non-empty list.
			UIOrnamentPlayerItemCtrl ctrl = (UIOrnamentPlayerItemCtrl)grid.itemObjList[0].GetComponent<UIOrnamentPlayerItemCtrl>();
			grabMountPoint.bindOjbect = ctrl.btnQiangDuo.gameObject;
			grabMountPoint.transform.position = grabMountPoint.bindOjbect.transform.position;
			grabMountPoint.gameObject.SetActive(true);
		}
	}

	private void Rank(ref List<OrnamentRoleInfoItemData> dataList)
	{
		// Returns early so QuickSort is never called with a high index of -1.
		if (dataList == null || dataList.Count == 0)
		{
			return;
		}
		MUtils.QuickSort(dataList, 0, dataList.Count - 1);
	}

	public void ShowQiangDuoResult(GC_Grab_Result_Msg msg)
	{
	}

	public void OnBtnHuanYiPiClicked()
	{
		// While the cooldown is running, only a tip is shown and nothing is sent.
		if (freeCDTime > 0)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("OrnamentPic_Refresh_A_Bancth_Cooling"), true, "ffffff");
			return;
		}

		if (curOrnamentChipsTemVO != null)
		{
			OrnamentCGMessage.CG_Grab_RoleList(curOrnamentChipsTemVO.ornamentsID, 1, true);
			// The cooldown starts only when a request is actually sent; with no template set, the
			// click does nothing.
			freeCDTime = 10;
			beginCDTime = Time.realtimeSinceStartup;
		}
	}

	void Update()
	{

		if (freeCDTime > 0)
		{
			// Example: freeCDTime 10, next frame 0.016 s later gives 9.984, and beginCDTime is
			// reset so each frame subtracts only its own delta; real time ignores Time.timeScale.
			freeCDTime -= (Time.realtimeSinceStartup - beginCDTime);
			beginCDTime = Time.realtimeSinceStartup;
			lblChangeCD.text = MUtils.GetTimeString(freeCDTime);
			if (freeCDTime < 0)
			{
				lblChangeCD.text = StormLocalization.Get("change_others");
				// Pinned to -1 so later frames skip the block and leave the label text alone.
				freeCDTime = -1;
			}
		}
	}

}

/*
 * Lists the entrances for one category, passed as an int first argument, and routes a click on an
 * entrance to its scene or panel. Init filters the entrance template table by type and by whether
 * each function is open, and sets the title. RefreshGrid then builds the grid and anchors two
 * guide mount points to the enter buttons of the first and second items. Both points are hidden on
 * open and on close, and only RefreshGrid shows them again, once enough items exist.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 竞技场 	PVE的入口
/// </summary>
public class UICompetitivePVEEntrance : UIPanelCtrlBase
{
	private List<CompetiveEntranceTemplateVO> competiveEntranceInfoList;

	public UILabel lblTitle;
	public UISuperGrid grid;
	public GameObject itemPerfab;

    public UIScrollView scrollView;

    //是否需要指引
    public GuideMountPointCtrl towerMountPoint;
    public GuideMountPointCtrl wayToSkyMountPoint;


	protected override void _OnOpen(params object[] obj)
	{
        towerMountPoint.gameObject.SetActive(false);
        wayToSkyMountPoint.gameObject.SetActive(false);
		base._OnOpen(obj);

		// The first argument is required and must be a boxed int.
		int type = (int)obj[0];

		Init(type);

		RefreshGrid();
	}

	protected override void _OnClose()
	{
		base._OnClose();
		if (towerMountPoint != null && towerMountPoint.gameObject != null)
        {
            towerMountPoint.gameObject.SetActive(false);
        }

		if (wayToSkyMountPoint != null && wayToSkyMountPoint.gameObject != null)
		{
			wayToSkyMountPoint.gameObject.SetActive(false);
		}

		
	}

	/// <summary>
	/// 初始化数据
	/// </summary>
	/// <param name="type">Type.</param>
	private void Init(int type)
	{
		competiveEntranceInfoList = new List<CompetiveEntranceTemplateVO>();

		//判断入口功能是否开启开启，因为类型为帮派的不需要判断主角配表功能，其他的类型是主角的PVE入口，需要判断功能
		foreach (var item in CompetiveEntranceTemplateVODataCenter.instance.array)
		{
			// Club-type entries need club membership and the club-side function check, while every
			// other type uses the role's function check. In both cases the entry's type must equal
			// the requested one.
			if (item.type != (int)EntranceType.MenPai)
			{
				if (RoleDataCenter.IsFunctionOpened(item.functionId) && item.type == type)
				{
					competiveEntranceInfoList.Add(item);
				}
			}
			else
			{
				if (Main.IsInClub() && ClubDataCenter.IsClubFunctionOpened(item.functionId) && item.type == type)
				{
					competiveEntranceInfoList.Add(item);
				}
			}
		}

		// A type with no case here leaves the title text unchanged.
		if (type == (int)EntranceType.SuoYaoTown)
		{
			lblTitle.text = StormLocalization.Get("Id_General_InfiniteTower");
		}
		else if (type == (int)EntranceType.JingJiTowm)
		{
			lblTitle.text = StormLocalization.Get("Id_General_Athletics");
		}
		else if (type == (int)EntranceType.QiangBao)
		{
			lblTitle.text = StormLocalization.Get("Ornament_title_DebrisSnatch");
			
		}
		else if (type == (int)EntranceType.MenPai)
		{
			lblTitle.text = StormLocalization.Get("ClubBuildingName_FuBen");
		}
	}

	/// <summary>
	/// 刷新列表
	/// </summary>
	private void RefreshGrid()
	{
		//队伍表格页签对象被释放，需要重新初始化页签项的缓存对象
		if (competiveEntranceInfoList == null || competiveEntranceInfoList.Count == 0)
		{
			grid.ClearObjList();
		}

		grid.SetInfoList(competiveEntranceInfoList, itemPerfab, false, false);
		grid.SetCallBackFunction(gameObject, "OnCompetivePVEEntranceItemClick");

		//创建完要刷新特殊入口的位置
		if (grid.itemObjList.Count > 0)
		{
            // Mount points are placed by grid position, not by function. The first item's enter
            // button gets towerMountPoint and the second gets wayToSkyMountPoint, each bound to
            // that button and moved onto its position.
            Transform buttonTransform = grid.itemObjList[0].GetComponent<UICompetitivePVEEntranceItem>().enterBtn;
            
            towerMountPoint.bindOjbect = buttonTransform.gameObject;
            towerMountPoint.transform.position = buttonTransform.position;
			towerMountPoint.gameObject.SetActive(true);
		}

		if (grid.itemObjList.Count > 1)
		{
            Transform buttonTransform = grid.itemObjList[1].GetComponent<UICompetitivePVEEntranceItem>().enterBtn;
            wayToSkyMountPoint.bindOjbect = buttonTransform.gameObject;
            wayToSkyMountPoint.transform.position = buttonTransform.position;
			wayToSkyMountPoint.gameObject.SetActive(true);
		}
	}

	private void OnCompetivePVEEntranceItemClick(UICompetitivePVEEntranceItem itemDetail)
	{
		if (itemDetail.competiveEntranceData != null)
		{
			//先分清类型是否为帮派
			if (itemDetail.competiveEntranceData.type == (int)EntranceType.MenPai)
			{
				// For club entries, Task enters club battle only if the club main panel is found,
				// and EquipmentStrengthen opens the club boss panel. Any other function ID does
				// nothing.
				switch ((EmFunctionID)itemDetail.competiveEntranceData.functionId)
				{
				case EmFunctionID.Task:
					ClubMainUIPanel panel = UIPanelManagerClub.GetInstance().GetPanelCtrl<ClubMainUIPanel>("ClubMainUIPanel");
					if (panel != null)
					{
						panel.EnterClubBattle();
					}
					break;
				case EmFunctionID.EquipmentStrengthen:
					UIPanelManagerClub.GetInstance().OpenPanel("ClubBossPanel");
					break;
				}
			}
			else
			{
				switch ((EmFunctionID)itemDetail.competiveEntranceData.functionId)
				{
				case EmFunctionID.InfiniteTower:
					Main.StartTowerScene();
					break;
				case EmFunctionID.Warhighest:
					Main.StartWarhighestScene();
					break;
				case EmFunctionID.Arena:
					// Without arena info, ArenaPanel.isOpenningPanel is set instead of opening the
					// panel. The arena request is sent in both cases.
					if ( !ArenaDataCenter.HasArenaInfo() )
					{
						ArenaPanel.isOpenningPanel = true;
					}
					else
					{
						UIPanelManagerMainCity.GetInstance().OpenPanel("ArenaPanel");
					}
					ArenaCGMessage.CG_Show_Arena();
					break;
				case EmFunctionID.LeiTaiSai:
					// Without competition data, the main contest info and status are requested and
					// CompetitionDataCenter.isOpenningPanel is set instead of opening the panel.
					// Otherwise the panel opens on tab 1 for a signed-up player whose status is
					// neither INIT nor BEGIN_SETTLEMENT, and on tab 0 for everyone else. This
					// matches the rule CompetitionPanel.CheckTabCanSelected applies to tab 1.
					if ( !CompetitionDataCenter.HasDataInfo() )
					{
						//竞技场大的状态
						ContestCGMessage.CG_Get_MainContestInfo();

						//请求竞技场的状态
						ContestCGMessage.CG_Get_ContestStatus();

						CompetitionDataCenter.isOpenningPanel = true;
					}
					else
					{
						int tabIndex = 0;
						if (CompetitionDataCenter.HasSignUp
							&& CompetitionDataCenter.Status != EmCompetitionStatus.CONTEST_STATUS_INIT
							&& CompetitionDataCenter.Status != EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT)
						{
							tabIndex = 1;
						}
						UIPanelManagerMainCity.GetInstance().OpenPanel("CompetitionPanel", tabIndex);
					}
					break;

				case EmFunctionID.OrnamentGrab:
					UIPanelManagerMainCity.GetInstance().OpenPanel("OrnamentPickPanel");
					break;

				case EmFunctionID.GrabMine:
					UIPanelManagerMainCity.GetInstance().OpenPanel("GrabMinePanle");
					break;

				}
			}
		}
	}

	/// <summary>
	/// 类型
	/// </summary>
	public enum EntranceType
	{
		/// <summary>
		/// 锁妖镇
		/// </summary>
		SuoYaoTown = 1,
		
		/// <summary>
		/// 竞技场
		/// </summary>
		JingJiTowm = 2,
		
		/// <summary>
		/// 抢包
		/// </summary>
		QiangBao = 3,
		
		/// <summary>
		/// 帮派fuben
		/// </summary>
		MenPai = 4
	}
}

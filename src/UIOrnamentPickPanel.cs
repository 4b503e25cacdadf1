/*
 * Hosts the fragment panel and the player-choice panel, and shows the player's energy (current
 * over the maximum for their level) and own power. On open it subscribes ShowJingLiAndZhanDouLi to
 * three data types and uses the optional first argument to choose which sub-panel to reopen. On
 * close it removes those callbacks and closes both sub-panels.
 */
using UnityEngine;

public class UIOrnamentPickPanel : UIPanelCtrlBase
{
	public UIParticleEffect fullScreenEffect;
	public UILabel lblJingLi;
	public UILabel lblZhanDouLi;
	public UIOrnamentPickSuiPianPanel ornamentSuiPianPanel;
	public UIOrnamentPickChoosePlayerPanel pickChoosePlayerPanel;

	protected override void _OnOpen(params object[] obj)
	{
		// One handler serves arena, strength/energy and player-info data, so a refresh of any of
		// them redraws both labels; _OnClose must remove all three registrations.
		DynamicDataCenter.RequestData(EmDataType.ARENA_DATA, ShowJingLiAndZhanDouLi, true);
		DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, ShowJingLiAndZhanDouLi, true);
		DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, ShowJingLiAndZhanDouLi, true);
		bool isAutoSearch = false;
		if (obj != null && obj.Length > 0)
		{
			// obj[0] must be a bool or the cast throws; when it is given, the fragment panel
			// reopens on the ornament kept in OrnamentDataCenter.curQiangDuoOrnamentInfo.
			isAutoSearch = (bool)obj[0];
			OpenOrnamentSuiPianPanel(OrnamentDataCenter.curQiangDuoOrnamentInfo);
			//直接进入抢夺界面
			if (isAutoSearch)
			{
				OpenChoosePlayerPanel(OrnamentDataCenter.curQiangDuoSPItemVO);
			}
		}
		else
		{
			// null is passed, and the fragment panel's OnOpen only replaces its selection for a
			// non-null argument, so it keeps its previous ornament.
			OpenOrnamentSuiPianPanel();
		}
	}

	protected override void _OnClose()
	{

		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, ShowJingLiAndZhanDouLi);
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, ShowJingLiAndZhanDouLi);
		DynamicDataCenter.RemoveCallBack(EmDataType.ARENA_DATA, ShowJingLiAndZhanDouLi);
		ornamentSuiPianPanel.OnClose();
		pickChoosePlayerPanel.OnClose();
	}

	public void ShowJingLiAndZhanDouLi(params object[] paras)
	{
		int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
		// The maximum energy comes from the level's exp template; if the template is missing, an
		// error is logged and the energy label keeps its old text, but power is still updated.
		PlayerExpTemplateVO expVO = StaticDataCenter.GetPlayerExpTemplateVO(lv);
		if (expVO != null)
		{
			int curEnergy = RoleDataCenter.strengthEnergyInfo.energy;
			lblJingLi.text = string.Format("{0}/{1}", curEnergy, expVO.energy);
		}
		else
		{
			Debug.LogError(string.Format("player exp template id = {0} is not found", lv));
		}
		lblZhanDouLi.text = ArenaDataCenter.GetMyPower().ToString();
	}

	public void OpenChoosePlayerPanel(OrnamentsTemplateVO info)
	{
		// Stored centrally so a later open with the auto-search flag can reopen the list for the
		// same fragment.
		OrnamentDataCenter.curQiangDuoSPItemVO = info;
		pickChoosePlayerPanel.OnOpen(info);
	}

	public void OpenOrnamentSuiPianPanel(OrnamentDataInfo info = null)
	{
		ornamentSuiPianPanel.OnOpen(info);
		// Opening the fragment panel hides the player list, so these two methods never leave both
		// panels up.
		pickChoosePlayerPanel.OnClose();
	}

	public override void CloseClick()
	{
		base.CloseClick();
		// After the base close, the game returns to the city scene.
		Main.StartCityScene();
	}
	
	public void OnFormationBtnClicked()
	{
		UIPanelManagerMainCity.GetInstance().OpenPanel("ArenaLineUpPanel");
	}
	
}

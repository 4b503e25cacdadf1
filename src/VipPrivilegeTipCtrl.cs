/*
 * Shows or hides a tip giving the VIP level at which a chosen privilege next grows, and by how
 * much. SetCtrl reads the player's VIP template, takes the field selected by vipPrivilege, finds
 * the next level with a larger value, and formats the localized template with that level and the
 * difference. It hides itself when no such level is found. OnClick leads to the recharge panel,
 * either directly in the city or after switching back to the city scene.
 */
using UnityEngine;

public class VipPrivilegeTipCtrl : MonoBehaviour {
	public UILabel tipTextLabel;
	public EmVipPriVilege vipPrivilege;
	/// <summary>
	/// Localization key used as a format string, with argument 0 the next VIP level and argument 1
	/// the increase.
	/// </summary>
	public string tipTextTemplateID = string.Empty;

	public void SetCtrl()
	{
		if (FunctionOpenMgr.hideInReview)
		{
			this.gameObject.SetActive(false);
			return;
		}
		
		VipPrivilegeTemplateVO templateVo=RoleDataCenter.GetVipPrivilegeTemplateVo();
		// Without the player's template, the method returns and leaves the active state as it was.
		if (templateVo == null) {
			return;	
		}
		
		int curVip = 0;
		int nextVip = 0;
		int playerVipLv=RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		int nextVipPri = 0;
		VipPrivilegeTemplateVO[] vipTemplateVoArray=VipPrivilegeTemplateVODataCenter.instance.array;
		
		switch (vipPrivilege)
		{
		case EmVipPriVilege.StrengthEnergyBuyTimes:		// 购买体力次数(购买精力次数)		
			curVip =templateVo.buyPhysical;
			// Scans from index playerVipLv + 1, treating the array index as the VIP level, and
			// stops at the first entry whose field exceeds the current value. E.g. at VIP 3 with
			// buyPhysical 4, indexes 4 and 5 holding 4 and 6 give nextVip 6, nextVipPri equal to
			// index 5's vipLv, and an increase of 2.
			for (int i=playerVipLv+1; i<vipTemplateVoArray.Length; i++) {
				// templateVo is reused inside the loop, so after the switch it no longer holds the
				// player's template.
				templateVo=vipTemplateVoArray[i];
				if( templateVo.buyPhysical>curVip){
					nextVip=templateVo.buyPhysical;
					nextVipPri=templateVo.vipLv;
					break;
				}
			}
			break;	

		case EmVipPriVilege.DailyInstanceChallengeTimes:		// 每日副本挑战刷新次数		
			curVip =templateVo.dailyInstance;
			for (int i=playerVipLv+1; i<vipTemplateVoArray.Length; i++) {
				templateVo=vipTemplateVoArray[i];
				if( templateVo.dailyInstance>curVip){
					nextVip=templateVo.dailyInstance;
					nextVipPri=templateVo.vipLv;
					break;
				}
			}
			break;	
			
		case EmVipPriVilege.DailyInstanceChallengeBuyTimes:		// 每日副本挑战购买次数	
			curVip =templateVo.buyDailyInstance;
			for (int i=playerVipLv+1; i<vipTemplateVoArray.Length; i++) {
				templateVo=vipTemplateVoArray[i];
				if( templateVo.buyDailyInstance>curVip){
					nextVip=templateVo.buyDailyInstance;
					nextVipPri=templateVo.vipLv;
					break;
				}
			}			
			break;	
			
		case EmVipPriVilege.MesteryShopRefreshTimes:		// 神秘商店刷新次数	
			curVip =templateVo.mysticalShop;
			for (int i=playerVipLv+1; i<vipTemplateVoArray.Length; i++) {
				templateVo=vipTemplateVoArray[i];
				if( templateVo.mysticalShop>curVip){
					nextVip=templateVo.mysticalShop;
					nextVipPri=templateVo.vipLv;
					break;
				}
			}	
			break;		
			
		case EmVipPriVilege.NormalInsanceResetTimes:		// 普通副本重置次数	
			curVip =templateVo.replicaReset;
			for (int i=playerVipLv+1; i<vipTemplateVoArray.Length; i++) {
				templateVo=vipTemplateVoArray[i];
				if( templateVo.replicaReset>curVip){
					nextVip=templateVo.replicaReset;
					nextVipPri=templateVo.vipLv;
					break;
				}
			}	
			break;
			
		case EmVipPriVilege.EliteInstanceResetTimes:		// 精英副本重置次数
			curVip =templateVo.replicaReset3;
			for (int i=playerVipLv+1; i<vipTemplateVoArray.Length; i++) {
				templateVo=vipTemplateVoArray[i];
				if( templateVo.replicaReset3>curVip){
					nextVip=templateVo.replicaReset3;
					nextVipPri=templateVo.vipLv;
					break;
				}
			}	
			break;	
			
		case EmVipPriVilege.EliteInstanceBuyTimes:		// 精英副本购买次数
			curVip =templateVo.replicaReset2;
			for (int i=playerVipLv+1; i<vipTemplateVoArray.Length; i++) {
				templateVo=vipTemplateVoArray[i];
				if( templateVo.replicaReset2>curVip){
					nextVip=templateVo.replicaReset2;
					nextVipPri=templateVo.vipLv;
					break;
				}
			}	
			break;		
			
		case EmVipPriVilege.NightmareInstanceBuyTimes:		// 噩梦副本购买次数
			curVip =templateVo.hardReset1;
			for (int i=playerVipLv+1; i<vipTemplateVoArray.Length; i++) {
				templateVo=vipTemplateVoArray[i];
				if( templateVo.hardReset1>curVip){
					nextVip=templateVo.hardReset1;
					nextVipPri=templateVo.vipLv;
					break;
				}
			}	
			break;		
			
		case EmVipPriVilege.NightmareInstanceResetTimes:		// 噩梦副本重置次数
			curVip =templateVo.hardReset2;
			for (int i=playerVipLv+1; i<vipTemplateVoArray.Length; i++) {
				templateVo=vipTemplateVoArray[i];
				if( templateVo.hardReset2>curVip){
					nextVip=templateVo.hardReset2;
					nextVipPri=templateVo.vipLv;
					break;
				}
			}	
			break;			
			
		case EmVipPriVilege.ImpressPlayTimes:		// 天梯可使用接见次数
			curVip =templateVo.impress;
			for (int i=playerVipLv+1; i<vipTemplateVoArray.Length; i++) {
				templateVo=vipTemplateVoArray[i];
				if( templateVo.impress>curVip){
					nextVip=templateVo.impress;
					nextVipPri=templateVo.vipLv;
					break;
				}
			}		
			break;			
			
		
		case EmVipPriVilege.WorldOutItemBuyTimes:		// 购买外出加速
			// This case reads limits from the shop entry for the const data's item ID, not from
			// the VIP templates, and checks only the level directly above the player's.
			ShopData data = ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, StaticDataCenter.GetConstVO().worldoutid);		
			curVip = data.GetVipLimitNum();
			nextVip = data.GetPointVipLimitNum(RoleDataCenter.roleInfoData.roleInfoBean.vipLv+1);
			// A next-level limit below 1 leaves nextVipPri at 0 and hides the tip. E.g. at VIP 2,
			// if GetVipLimitNum gives 2 and GetPointVipLimitNum(3) gives 4, the text gets 3 and 2.
			if(nextVip<1){
				nextVipPri=0;
			}
			else{
				nextVipPri=RoleDataCenter.roleInfoData.roleInfoBean.vipLv+1;
			}
			break;		
			
		}

		// Also reached for a privilege with no case, since nextVipPri keeps its initial 0.
		if (nextVipPri == 0)
		{
			this.gameObject.SetActive(false); 
		}
		else
		{
			tipTextLabel.text = string.Format(StormLocalization.Get(tipTextTemplateID), nextVipPri, nextVip - curVip);
			this.gameObject.SetActive(true);
		}

	}

	public void OnClick()
	{

		// While recharge is not opened, only the function template's click tip is shown.
		if (!RoleDataCenter.IsFunctionOpened((int)EmNewFunctionOpenType.Recharge)) {
			NewFunctionTemplateVO constVO = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmNewFunctionOpenType.Recharge, true);
			MUtils.ShowNotice(StormLocalization.Get(constVO.clickTips), null, null);
			return;		
		}
		
		UIPanelManagerGlobal.GetInstance().ClosePanel("UIDailyBuyChallege", false);
		
		if (Main.IsInCity()) {
			UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel);
		} else {
			
			// Outside the city, the recharge panel is queued for after the scene change, with a
			// second panel name for world boss and daily battles, and then the city scene is
			// started.
			if (PvpDataCenter.pvpType == EmPVPType.WorldBoss) {
                Main.SetChangeScenePanel(UIPanelDefine.UIRechargePanel, "WorldBossUIPanel", null);
			} else if (Main.battleType == BattleType.DAILY_BATTLE) {
				Main.SetChangeScenePanel(UIPanelDefine.UIRechargePanel, "DailyInstance", null);
			} else {
				Main.SetChangeScenePanel(UIPanelDefine.UIRechargePanel);
			}
			
			Main.StartCityScene();
		}
	}

}

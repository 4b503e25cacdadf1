/*
 * Fills a character details panel with the player's portrait, name, level, UID, experience,
 * currencies, maximum team size, and strength and energy timers. Opening requests arena formation,
 * player info and strength/energy data, with SetRoleInfo and SetStrengthEnergy registered as data
 * callbacks. Closing removes both callbacks and cancels pending invokes. Strength and energy are
 * redrawn two ways: Update calls SetStrengthEnergy after each second of frame time, and
 * UpdateStrengthEnergy reschedules itself one second later while either value differs from its
 * cap. SetStrengthEnergy cancels pending invokes before redrawing, so only one self-rescheduling
 * chain runs at a time.
 */
using UnityEngine;
using com.belsara.xaction;

public class CharacterDetailsInfoPanel : UIPanelCtrlBase {
    public UIImageCtrl headImg;			// 头像图标
    public UILabel labelName;			// 玩家姓名
    public UILabel labelLevel;			// 玩家等级
    public UILabel labelUID;			// 玩家UID
    public UILabel labelExp;			// 玩家经验
    public UISlider sliderExp;			// 玩家经验slider

    public UILabel labelStrength;		// 体力上限
    public UILabel labelStrengthCD;		// 恢复1点体力CD
    public UILabel labelStrengthFullCD;	// 回满体力
    public GameObject objStrengthYiHuiMan;
    public GameObject objStrengthWeiHuiMan;

    public UILabel labelEnergy;			// 精力上限
    public UILabel labelEnergyCD;		// 恢复1点精力CD
    public UILabel labelEnergyFullCD;	// 回满精力
    public GameObject objEnergyYiHuiMan;
    public GameObject objEnergyWeiHuiMan;

    public UILabel labelGold;			//拥有金币
    public UILabel labelDiamond;		//拥有钻石
    public UILabel labelHoner;			//拥有竞技值

    public UILabel labelHeroInTeamNumber;	// 最大出阵数

    /// <summary>
    /// Resetting the one-second accumulator makes the first Update-driven refresh come a full
    /// second after opening.
    /// </summary>
    protected override void _OnOpen(params object[] obj) {
        curTimeCD	= 0.0f;

        ArenaDataCenter.RequestArenaEmbattle(true);
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetRoleInfo, true);
        DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy, true);
		//cdk开关
		if (FunctionOpenMgr.CheckFunctionOffByGM (36)) {
				cdkBtn.SetActive(false);	
		}
    }
    protected override void _OnClose() {
        curTimeCD	= 0.0f;

        // Stops any pending one-second UpdateStrengthEnergy call, so it cannot redraw after the
        // panel closes.
        CancelInvoke();
        // Unregistering both callbacks keeps the data center from calling into the closed panel.
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetRoleInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy);
    }
	/// <summary>
	/// Seconds of frame time gathered since the last per-second refresh. It is reset to zero on
	/// open, on close and at each refresh.
	/// </summary>
	public float curTimeCD = 0.0f;
    void Update() {
        if(gameObject.activeInHierarchy){
            PhysicalInfo physical	= RoleDataCenter.strengthEnergyInfo;
            if(physical == null){
                return;
            }
            // With 0.016 s frames this reaches 1.0 after about 63 frames. It is then set back to
            // zero rather than reduced by 1.0, so the fraction past one second is dropped.
            curTimeCD	+= Time.deltaTime;
            if(curTimeCD >= 1.0f){
                curTimeCD	= 0.0f;
                
                SetStrengthEnergy();
            }
        }
    }

    /// <summary>
    /// Reads everything from RoleDataCenter and ignores paras. The experience template for the
    /// current level gives the experience needed and the team size. If that template is missing,
    /// those labels keep their previous text, but the currency labels are still updated.
    /// </summary>
    public void SetRoleInfo(params object[] paras) {
        if(RoleDataCenter.roleInfoData.roleInfoBean == null){
            Debug.LogError("There is no player info data");
            return;
        }
        int 				lv			= RoleDataCenter.roleInfoData.roleInfoBean.lv;
        
        labelName.text					= RoleDataCenter.roleInfoData.roleInfoBean.name;
        headImg.SetImage(RoleDataCenter.roleInfoData.roleInfoBean.image);
        labelLevel.text					= "Lv." + lv.ToString();
        labelUID.text					= "UID:" + RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
        PlayerExpTemplateVO	vo			= StaticDataCenter.GetPlayerExpTemplateVO(lv);
        if(vo != null){
            labelExp.text					= string.Format("{0}/{1}", RoleDataCenter.roleInfoData.roleInfoBean.curExp, vo.exp);
            // The fill is current experience over the experience needed for this level, for
            // example 150 / 600 = 0.25.
            sliderExp.value					= (float)RoleDataCenter.roleInfoData.roleInfoBean.curExp / (float)vo.exp;
            
            labelHeroInTeamNumber.text		= vo.pvpPlayer.ToString();
        }else{
            Debug.Log(string.Format("player exp template id = {0} is not found", lv));
        }
        
        labelGold.text					= RoleDataCenter.roleInfoData.roleResBean.gold.ToString();
        labelDiamond.text					= RoleDataCenter.roleInfoData.roleResBean.diamond.ToString();
        labelHoner.text					= RoleDataCenter.roleInfoData.roleResBean.exploit.ToString();
    }

    /// <summary>
    /// Cancels every pending Invoke on this component, including the one-second reschedule, before
    /// redrawing, so the refresh chain restarts instead of doubling up.
    /// </summary>
    public void SetStrengthEnergy(params object[] paras) {
        CancelInvoke();
        
        UpdateStrengthEnergy();
    }
    /// <summary>
    /// Stops with a logged error if role info, strength/energy data or the level template is
    /// missing. The restore times from StrengthEnergyStation are divided by 1000 before being
    /// formatted, one as minutes:seconds and one as a full time string.
    /// </summary>
    public void UpdateStrengthEnergy(){
        if(RoleDataCenter.roleInfoData.roleInfoBean == null){
            Debug.LogError("There is no player info data");
            return;
        }
        if(RoleDataCenter.strengthEnergyInfo == null){
            Debug.LogError("There is no player strength and energy data");
            return;
        }
        int 				lv			= RoleDataCenter.roleInfoData.roleInfoBean.lv;
        PlayerExpTemplateVO	vo			= StaticDataCenter.GetPlayerExpTemplateVO(lv);
        if(vo == null){
            Debug.LogError(string.Format("player exp template id = {0} is not found", lv));
            return;
        }
        
        PhysicalInfo physical	= RoleDataCenter.strengthEnergyInfo;
        if(physical == null){
            return;
        }
        int 				strength	= physical.physical;
        labelStrength.text				= string.Format("{0}/{1}", strength, vo.physical);
        // The two indicator objects are mutually exclusive. For example, 80 of 120 strength shows
        // the not-full object, and 120 of 120 shows the full one.
        objStrengthYiHuiMan.SetActive(strength >= vo.physical);
        objStrengthWeiHuiMan.SetActive(strength < vo.physical);
        labelStrengthCD.text			= MUtils.GetMinuteSecondString(StrengthEnergyStation.instance.GetStrengthRestoreOneTime() / 1000);
        labelStrengthFullCD.text		= MUtils.GetTimeString(StrengthEnergyStation.instance.GetStrengthRestoreFullTime() / 1000);
        int 				energy		= physical.energy;
        labelEnergy.text				= string.Format("{0}/{1}", energy, vo.energy);
        objEnergyYiHuiMan.SetActive(energy >= vo.energy);
        objEnergyWeiHuiMan.SetActive(energy < vo.energy);
        labelEnergyCD.text				= MUtils.GetMinuteSecondString(StrengthEnergyStation.instance.GetEnergyRestoreOneTime() / 1000);
        labelEnergyFullCD.text			= MUtils.GetTimeString(StrengthEnergyStation.instance.GetEnergyRestoreFullTime() / 1000);
    
        // Keeps redrawing once a second until both values exactly equal their caps. A value above
        // its cap also counts as different, so the chain keeps running in that case.
        if(strength != vo.physical || energy != vo.energy){
            Invoke("UpdateStrengthEnergy", 1.0f);
        }
    }

    public void OnBtnCopyUIDClicked(){
        // Copies the numeric role key to the clipboard, then shows a localized confirmation tip.
        AndroidIntraction.CopyText(RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString());
        UIPopTipsManager.PopText(StormLocalization.Get("RoleDetail_button_CopyUID_OK"));
    }
    public void OnBtnChangeIconClicked() {
        UIPanelManagerMainCity.GetInstance().OpenPanel("ChangeIconPanel");
    }
    public void OnBtnChangeNameClicked() {
        // The panel closes before the rename refresh request is sent.
        CloseClick();
        RoleCGMessage.CG_ReFreshname();
    }
	/// <summary>
	/// Hidden in _OnOpen when the GM check for function 36 reports it switched off.
	/// </summary>
	public GameObject cdkBtn;
	//cdkbtnClick
	public void OnBtnCdkCLick(){
		UIPanelManagerMainCity.GetInstance().OpenPanel ("CDKPanel");
	}
}

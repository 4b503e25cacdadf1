/*
 * Shows the player's name, avatar, level, VIP level, an experience bar, and strength and energy
 * bars. Start registers SetExp for player info and SetStrengthEnergy for strength and energy data.
 * OnDestroy removes the same two callbacks. Both handlers read the current role data and use the
 * level's experience template for the caps.
 */
using UnityEngine;

/// <summary>
/// 角色属性数据显示
/// </summary>
public class UIRoleAttInfoCtrl : MonoBehaviour 
{
	public UILabel labelName;
	public UILabel labelLevel;
	public UILabel labelExp;
	public UILabel labelStrength;
	public UILabel labelEnergy;

    public UISlider sliderExp;
    public UISlider sliderStrenght;
    public UISlider sliderEnergy;

    public UIImageCtrl roleImg;
    public UIVIPCtrl vipCtrl;
	
	void Start()
	{
       DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetExp);
        DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy);
	}
	
	void OnDestroy()
	{
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetExp);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy);
	}

    public void SetExp(params object[] paras)
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        {
            Debug.LogError("There is no player info data");
			return ;
        }
        
        RoleInfoBean infoBean =RoleDataCenter.roleInfoData.roleInfoBean;
        int lv = infoBean.lv;
		labelName.text = infoBean.name;

		roleImg.SetImage(infoBean.image);
        labelLevel.text = "Lv."+ lv.ToString();

        vipCtrl.SetVIP(RoleDataCenter.roleInfoData.roleInfoBean.vipLv);

        // The level template supplies the experience cap. When it is missing, name, level, avatar
        // and VIP are already updated but the experience text and bar keep their old values.
        PlayerExpTemplateVO expVo = StaticDataCenter.GetPlayerExpTemplateVO(lv);
        if (expVo == null)
        {
            return;
        }

        labelExp.text = string.Format("{0}/{1}", infoBean.curExp, expVo.exp);
        // The float cast avoids integer division: 150 of 300 gives 0.5 rather than 0.
        sliderExp.value = infoBean.curExp / (float)expVo.exp;

    }

    public void SetStrengthEnergy(params object[] paras)
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        {
            Debug.LogError("There is no player info data");
            return;
        }

        // Both player info and strength/energy data must be present. Either missing leaves all
        // four values untouched.
        if (RoleDataCenter.strengthEnergyInfo == null)
        {
            Debug.LogError("There is no player strength and energy data");
            return;
        }

        int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;

        PlayerExpTemplateVO expVo = StaticDataCenter.GetPlayerExpTemplateVO(lv);
        if (expVo == null)
        {
            return;
        }


        int strength = RoleDataCenter.strengthEnergyInfo.physical;
		// Strength and energy caps come from the same level template. For example, 60 strength
		// with a cap of 120 shows "60/120" and a half-full bar.
		labelStrength.text = strength + "/" + expVo.physical;
        sliderStrenght.value = strength / (float)expVo.physical;

        int energy = RoleDataCenter.strengthEnergyInfo.energy;
		labelEnergy.text = energy + "/" + expVo.energy;
        sliderEnergy.value = energy / (float)expVo.energy;
    }
}

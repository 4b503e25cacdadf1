/*
 * Shows the player's name, level, VIP tag and combat power. Start subscribes ShowRoleInfo to
 * player info and SetPower to arena data, and OnDestroy removes both callbacks.
 */
using UnityEngine;

public class UIRoleInfoCtrl : MonoBehaviour 
{
	public UILabel labelName;
	public UILabel labelLevel;
	public UILabel labelVip;
    public UIImageCtrl imgRole;

    public ImageNumCtrl playerPower; //战斗力

	void Start()
	{
		DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, ShowRoleInfo);
        DynamicDataCenter.RequestData(EmDataType.ARENA_DATA, SetPower); 
	}

    void OnEnable()
    {
    }

    public void ShowRoleInfo(params object[] paras)
    {
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        {
            Debug.LogError("There is no player info data");
            return ;
        }

        RoleInfoBean infoBean = RoleDataCenter.roleInfoData.roleInfoBean;
		labelName.text = infoBean.name;
        labelLevel.text = "Lv." + infoBean.lv.ToString();
        // The VIP tag appears only for a VIP level above 0: level 3 shows "V3", and level 0 hides
        // the label.
        if (infoBean.vipLv > 0)
        {
            labelVip.gameObject.SetActive(true);
            labelVip.text = "V" + infoBean.vipLv.ToString();
        }
        else 
        { 
            labelVip.gameObject.SetActive(false); 
        } 
    }

    public void SetPower(params object[] paras)
    {
        if (playerPower != null)
        {
            // Power comes from arena data, so it refreshes on arena updates rather than player
            // info. It is skipped when no power display is assigned.
            playerPower.ShowNum(ArenaDataCenter.GetMyPower());
        }
    }

	void OnDestroy()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, ShowRoleInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.ARENA_DATA, SetPower);
	}
}

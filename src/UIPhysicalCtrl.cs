/*
 * Shows current physical energy over the cap for the player's level in a label, refreshed whenever
 * DynamicDataCenter reports PLAYER_STRENGTH_ENERY; the callback is registered in Start and removed
 * in OnDestroy.
 */
using UnityEngine;

public class UIPhysicalCtrl : MonoBehaviour
{
    public UILabel physicalNum;
	// Use this for initialization
	void Start () 
    {
        DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, PhysicalUpdate, true);	
	}

    void OnDestroy()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, PhysicalUpdate);	
    }

    void PhysicalUpdate(params object[] paras)
    {
        int nLv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        PlayerExpTemplateVO expVO = StaticDataCenter.GetPlayerExpTemplateVO(nLv);
        if (expVO == null)
        {
            Debug.LogError(string.Format("player exp template id = {0} is not found",nLv));
            return;
        }

        int curPhysical = RoleDataCenter.strengthEnergyInfo.physical;

        // A value above the cap is shown red with NGUI color markup: 130 with a cap of 120 becomes
        // "[ff0000]130[-]/120".
        if (curPhysical > expVO.physical)
        {
            physicalNum.text = string.Format("[ff0000]{0}[-]/{1}", curPhysical, expVO.physical);
        }
        else
        {
            physicalNum.text = string.Format("{0}/{1}", curPhysical, expVO.physical);
        }   
    }
}

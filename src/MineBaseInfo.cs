/*
 * Shows the player's diamonds, mineral currency and strength, and keeps them current through
 * DynamicDataCenter callbacks registered in Start and removed in OnDestroy.
 */
using UnityEngine;
using static StaticDataCenter;

public class MineBaseInfo : MonoBehaviour
{
    #region BasicInfo

    public UILabel labelDiamond;
    public UILabel labelStrength;
    public UILabel labelMineMoney;

    public UIEventListener BuyDiamondBtn;

    #endregion

    #region SystemMethod

    private void Start()
    {

        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, ShowMoneyNum, true);
        DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, ShowEnemyNum, true);

        // The recharge panel opens only once the welfare function is unlocked. Otherwise the click
        // tip from the function's template is shown as a notice.
        BuyDiamondBtn.onClick = (go) =>
        {
            if (!RoleDataCenter.IsFunctionOpened((int)NewFunctionDataCenter.FunctionEnum.FUNCTION_WELFARE))
            {
                NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)NewFunctionDataCenter.FunctionEnum.FUNCTION_WELFARE);
                MUtils.ShowNotice(StormLocalization.Get(vo.clickTips));
                return;
            }
            UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel);
        };
    }

    private void ShowEnemyNum(params object[] paras)
    {
        labelStrength.text = RoleDataCenter.strengthEnergyInfo.physical.ToString();
    }

    private void ShowMoneyNum(params object[] paras)
    {
        // The diamond and mineral labels may be unassigned, so each is updated only when present.
        // The strength label has no such check.
        if (null != labelDiamond)
        {
            labelDiamond.text = MUtils.FormatNumber(RoleDataCenter.roleInfoData.roleResBean.diamond);
        }
        if (null != labelMineMoney)
        {
            labelMineMoney.text = MUtils.FormatNumber(RoleDataCenter.roleInfoData.roleResBean.mineral);
        }
    }

    private void OnDestroy()
    {
        // Removed on destroy rather than on close, so the callbacks last as long as the object
        // does, starting from the registration in Start.
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, ShowMoneyNum);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, ShowEnemyNum);
    }

    #endregion

}

/*
 * Panel with an item grid whose open and refresh handlers are empty. ShowEquipDetail reads a
 * compose bag-info message from its first argument and opens the equipment detail panel for its
 * item id, and does nothing when called with no arguments.
 */
using UnityEngine;

public class UICommunityListPanel : UIPanelCtrlBase
{
    public UISuperGrid grid;
    public GameObject prefabCommunityItem;

    EquipDataInfo defaultOpenEquip;

    protected override void _OnOpen(params object[] obj)
    {
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, UpdateCommunityItemGridUI);
    }

    public void ShowEquipDetail(params object[] objs)
    {
        if (objs.Length == 0)
        {
            return;
        }
        GC_Compose_BagInfo_Msg msg = (GC_Compose_BagInfo_Msg)objs[0];

        UIPanelManagerGlobal.GetInstance().OpenPanel("EquipDetailPanel", msg.itemId);
    }

    private void UpdateCommunityItemGridUI(params object[] objs)
    {
    }
}

/*
 * Lists the bag's equips or equip fragments in one grid, switched by tab. Selecting a tab
 * subscribes that tab's refresh callback and drops the other. Pausing drops both, and resuming
 * re-selects the saved tab. The compose-equip callback stays attached from open to close and opens
 * the equip detail panel. After each equip redraw, guide pointers are bound to buttons on the
 * first item and, during the refine guide, on the first refinable equip.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIEquipListPanel : UIPanelCtrlBase 
{
    private const int EquipTab = 0;
    private const int EquipFragmentTab = 1;

    public UISuperGrid grid;
    public GameObject prefabEquipmentListItem;
    public GuideMountPointCtrl strengthenMountPointer;
    public GuideMountPointCtrl refineMountPointer;


    public GameObject equipFragmentPerfab;

    public UITabCtrl tabCtrl;


    private EquipmentDetailedItemCtrl curSlectedEquipItem;
    private EquipDataInfo defaultOpenEquip;


    private int selectedTabIndex;
    //程序化流程于界面打开标记，控制是否显示引导位置，以及相关进度流程
    private bool isOpenPanel = true;


    protected override void _OnOpen(params object[] obj)
    {
        isOpenPanel = true;
        // Guide pointers start hidden and are shown only after a grid redraw has positioned them.
        strengthenMountPointer.gameObject.SetActive(false);
        refineMountPointer.gameObject.SetActive(false);
        DynamicDataCenter.RequestData(EmDataType.BAG_COMPOSE_EQUIP, ShowEquipDetail, true);
        tabCtrl.SelectTab(EquipTab);
    }


    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, UpdateGridUI);
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, UpdateGridUI);
        DynamicDataCenter.RemoveCallBack(EmDataType.FRAGMENT_IN_SLOT, UpdateEquipFragmetGridUI);
        DynamicDataCenter.RemoveCallBack(EmDataType.BAG_COMPOSE_EQUIP, ShowEquipDetail);
    }


    public void OnTabSelected(int selectId)
    {
        selectedTabIndex = selectId;
        // Any tab switch makes the next redraw count as the first one since opening.
        isOpenPanel = true;
        //装备标签被选中
        if (selectId == EquipTab)
        {
            DynamicDataCenter.RequestData(EmDataType.EQUIP_REFINE_DATA, UpdateGridUI, true);
            DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, UpdateGridUI, true);
            DynamicDataCenter.RemoveCallBack(EmDataType.FRAGMENT_IN_SLOT, UpdateEquipFragmetGridUI);
        }
        else if (selectId == EquipFragmentTab)
        {
            DynamicDataCenter.RequestData(EmDataType.FRAGMENT_IN_SLOT, UpdateEquipFragmetGridUI, true);
            DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, UpdateGridUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, UpdateGridUI);
        }
    }

    public void ShowEquipDetail(params object[] objs)
    {
        // Empty calls carry no message and are ignored. Otherwise objs[0] must be a
        // GC_Compose_BagInfo_Msg.
        if (objs.Length == 0)
        {
            return;
        }

        GC_Compose_BagInfo_Msg msg = (GC_Compose_BagInfo_Msg)objs[0];

        UIPanelManagerGlobal.GetInstance().OpenPanel("EquipDetailPanel", msg.itemId, 0L, true);
    }


    protected override void _OnPause()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, UpdateGridUI);
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, UpdateGridUI);
        DynamicDataCenter.RemoveCallBack(EmDataType.FRAGMENT_IN_SLOT, UpdateEquipFragmetGridUI);
    }

    protected override void _OnResume()
    {
        OnTabSelected(selectedTabIndex);
    }

    private void UpdateGridUI(params object[] objs)
    {
        List<EquipDataInfo> dataInfoList = BagDataCenter.GetEquipsInBag();

        foreach (EquipDataInfo data in dataInfoList)
        {
            // Sort values are refreshed before sorting so the comparison uses current data.
            data.UpdateSortValue();
        }
        
        dataInfoList.Sort(EquipDataInfo.EquipBagListSortFunc);


        grid.ClearObjList();
        // isOpenPanel is true only for the first redraw after an open, tab switch or resume, and
        // is cleared right after.
        grid.SetInfoList<EquipDataInfo>(dataInfoList, prefabEquipmentListItem, false, isOpenPanel);

        isOpenPanel = false;
        ShowGuideMountPoint(dataInfoList, grid);
    }

    //引导挂载点显示隐藏逐渐
    private void ShowGuideMountPoint(List<EquipDataInfo> dataInfoList, UISuperGrid grid)
    {
        if (dataInfoList.Count <= 0)
        {
            return;
        }

        // Assumes the grid has built an object for the first entry whenever the list is non-empty.
        EquipListItemCtrl itemctrl = grid.itemObjList[0].GetComponent<EquipListItemCtrl>();

        strengthenMountPointer.bindOjbect = itemctrl.objStrengthenBtn;
        strengthenMountPointer.transform.position = strengthenMountPointer.bindOjbect.transform.position;
        strengthenMountPointer.gameObject.SetActive(true);

        //只有在强化界面显示精炼挂载点位置
        if (BeginnersGuideLogic.GetCurNoneForcementGuideFunctionID() != (int)eOpenFunctionID.Equip_Beyond)
        {
            return;
        }

        // Selects the first refinable equip in sorted order. If its object is not built, the
        // refine pointer stays hidden.
        for (int i = 0; i < dataInfoList.Count; i++)
        {
            if (BagDataCenter.IsEquipCanRefine(dataInfoList[i]))
            {
                grid.SelectItem(i);
                GameObject objItem = grid.GetItemObjectByDataIndex(i);
                if (objItem != null)
                {
                    itemctrl = objItem.GetComponent<EquipListItemCtrl>();

                    refineMountPointer.bindOjbect = itemctrl.objRefineBtn;
                    refineMountPointer.transform.position = refineMountPointer.bindOjbect.transform.position;
                    refineMountPointer.gameObject.SetActive(true);
                }

                break;
            }
        }
    }

    private void UpdateEquipFragmetGridUI(params object[] objs)
    {
        List<FragmentDataInfo> dataInfoList = BagDataCenter.GetFragmentInBag();
        // Fragments use their default ordering.
        dataInfoList.Sort();

        grid.ClearObjList();
        grid.SetInfoList<FragmentDataInfo>(dataInfoList, equipFragmentPerfab, false);
    }
}

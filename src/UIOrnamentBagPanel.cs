/*
 * Lists the ornaments in the bag, excluding experience items, in a grid sorted by BagListSortFunc.
 * It redraws through data-center callbacks while the panel is open and removes them on close.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIOrnamentBagPanel :UIPanelCtrlBase
{
	public UISuperGrid grid;

	public GameObject prefabEquipmentListItem;

    /// <summary>
    /// Counts redraws since the last open; it is reset in RequestDataFromDataCenter.
    /// </summary>
    private int updateTimes = 0;

	protected override void _OnOpen(params object[] obj)
	{
		RequestDataFromDataCenter(true);
	}

	protected override void _OnClose()
	{
		RequestDataFromDataCenter(false);
	}

	//请求数据
	void RequestDataFromDataCenter(bool active)
	{
		if (active)
		{
		    updateTimes = 0;
		    // Both data types call the same redraw, so one open can redraw the grid twice.
		    DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, UpdateGridUI);
			DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateGridUI);   //刷新等级
		}
		else
		{
			DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, UpdateGridUI);
			DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateGridUI); 
		}
	}

	void UpdateGridUI(params object[] objs)
	{
	    updateTimes++;
        List<OrnamentDataInfo> ornamentDataInfoList = OrnamentDataCenter.GetShiPingsInBagExcludeExp();
        foreach(var ornInfo in ornamentDataInfoList)
        {
            ornInfo.UpdateHeroSortValue();
        }
        ornamentDataInfoList.Sort(OrnamentDataInfo.BagListSortFunc);

        // The last argument is true for the first two redraws after an open and false from the
        // third one on.
        grid.SetInfoList(ornamentDataInfoList, prefabEquipmentListItem, false, !(updateTimes > 2));

	    // With no ornaments in the bag, the material source panel is opened.
	    if ((ornamentDataInfoList == null) || ornamentDataInfoList.Count == 0)
	    {
            UIPanelManagerMainCity.GetInstance().OpenPanel("MaterialOriginPanel",25001,EItemType.ornaments);
	    }
	}
}

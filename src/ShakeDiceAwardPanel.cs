/*
 * Panel that, on every open, clears its grid and refills it with one row per
 * ClubDodHeroRankTemplateVO, copied into a new list in table order.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShakeDiceAwardPanel : UIPanelCtrlBase
{
    public UISuperGrid gridAward;
    public GameObject prefabAwardItem;
    protected override void _OnOpen(params object[] obj)
    {
        RefreshAwardGrid();
    }

    private void RefreshAwardGrid()
    {
        gridAward.ClearObjList();

		List<ClubDodHeroRankTemplateVO> dataList = new List<ClubDodHeroRankTemplateVO>();
		foreach(ClubDodHeroRankTemplateVO item in ClubDodHeroRankTemplateVODataCenter.instance.array)
		{
			dataList.Add(item);
		}
        gridAward.SetInfoList<ClubDodHeroRankTemplateVO>(dataList, prefabAwardItem); 
    }
}

/*
 * Opens with a GC_Show_GiftRewardInfo_Msg as the first argument, sorts its reward list in place by
 * itemNum, largest first, and gives it to the grid, so each item's grid position is its rank.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClubRPPickRankListPanel : UIPanelCtrlBase
{
    public UISuperGrid sendRPGrid;
    public GameObject prefabPickRPItem;

    protected override void _OnOpen(params object[] obj)
    {
        if (obj != null && obj.Length> 0)
        {
            List<ClubGiftRewardBean> clubGiftRankList = ((GC_Show_GiftRewardInfo_Msg)obj[0]).clubGiftRewardList;
            clubGiftRankList.Sort(SortRank);
            SetRPItemGridUI(clubGiftRankList);
        }
    }
    static int SortRank(ClubGiftRewardBean beanA, ClubGiftRewardBean beanB)
    {
        // Negating CompareTo reverses the order, so 50 comes before 20; List.Sort is not stable,
        // so equal counts can come out in any order.
        return -1 * beanA.itemNum.CompareTo(beanB.itemNum);        
    }


    void SetRPItemGridUI(List<ClubGiftRewardBean> clubGiftRankList)
    {        
        sendRPGrid.SetInfoList<ClubGiftRewardBean>(clubGiftRankList, prefabPickRPItem, false, true);
    }
}

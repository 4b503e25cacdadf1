/*
 * Panel that, when opened with a GC_Show_RoleSendGiftRank_Msg as its first argument, fills its
 * grid with one prefabPickRPItem row per entry of that message's rank list. Opening with no
 * arguments leaves the grid untouched.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClubRPPickTotalRankPanel : UIPanelCtrlBase {

    public UISuperGrid pickRPGrid;
    public GameObject prefabPickRPItem;
    
    protected override void _OnOpen(params object[] obj) {
        if (obj != null && obj.Length > 0) {
            SetRPItemGridUI(((GC_Show_RoleSendGiftRank_Msg)obj[0]).clubGiftRankList);
        }        
    }

    private void SetRPItemGridUI(List<ClubGiftRankBean> pickRankList) {
        pickRPGrid.SetInfoList<ClubGiftRankBean>(pickRankList, prefabPickRPItem);
     }


}

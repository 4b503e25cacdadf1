/*
 * Panel that, when opened with a GC_Show_RoleSendGiftRank_Msg as its first argument, puts that
 * message's clubGiftRankList into the grid as prefabSendRPItem rows. Opening with no arguments
 * shows nothing new.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClubRPSendTotalRankPanel : UIPanelCtrlBase {

    public UISuperGrid sendRPGrid;
    public GameObject prefabSendRPItem;
    
    protected override void _OnOpen(params object[] obj) {
        if (obj != null && obj.Length > 0) {
            SetRPItemGridUI(((GC_Show_RoleSendGiftRank_Msg)obj[0]).clubGiftRankList);
        }        
    }

    private void SetRPItemGridUI(List<ClubGiftRankBean> pickRankList) {
        sendRPGrid.SetInfoList<ClubGiftRankBean>(pickRankList, prefabSendRPItem);
    }
}

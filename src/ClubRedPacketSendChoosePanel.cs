/*
 * Panel listing the sendable red packets for one item type. It is opened with an int item type as
 * its first argument and maps Gold, Diamond and Energy to the matching red-packet type. It then
 * fills clubFeeLst with those templates, sorts them and shows them in the grid. Opening with no
 * arguments does nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using StaticData;

/// <summary>
/// 工会发红包页面
/// </summary>
public class ClubRedPacketSendChoosePanel : UIPanelCtrlBase {

  
    public UISuperGrid sendRPGrid;
    public GameObject prefabsendRPItem;

    //红包对应的道具类型
    private int itemType;    
    private List<ClubFeeTemplateVO> clubFeeLst = new List<ClubFeeTemplateVO>();

    protected override void _OnOpen(params object[] obj) {
        if (obj != null && obj.Length > 0) {
            itemType = (int)obj[0];
            SetRPItemGridUI();
        }
    }


    /// <summary>
    /// 显示内容
    /// </summary>
    private void SetRPItemGridUI() {
		// Any other item type leaves clubFeeLst unchanged, so the grid is refilled with whatever
		// the list already holds.
		switch ((EItemType)itemType) {
		case EItemType.Gold:
                StaticDataCenter.GetClubFeeTemplateVOByType(ref clubFeeLst, (int)EClubRedPacketType.CLUB_GIFT_TYPE_GOLD);
                break;
		case EItemType.Diamond:
                StaticDataCenter.GetClubFeeTemplateVOByType(ref clubFeeLst, (int)EClubRedPacketType.CLUB_GIFT_TYPE_DIAMOND);
                break;
		case EItemType.Energy:
                StaticDataCenter.GetClubFeeTemplateVOByType(ref clubFeeLst, (int)EClubRedPacketType.CLUB_GIFT_TYPE_ENERGY);
                break;
        }
        // Sorted in place with the data center's comparison before the grid is built.
        clubFeeLst.Sort(ClubRedPacketDataCenter.RedPackageSortFunc);
        sendRPGrid.SetInfoList<ClubFeeTemplateVO>(clubFeeLst, prefabsendRPItem);
    }

}

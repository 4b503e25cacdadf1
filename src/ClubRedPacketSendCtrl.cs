/*
 * One send slot on the send page. SetBaseData stores the item type, the club open level and an
 * optional item id, then fills the icon, name and open-level text. A click opens the send-choose
 * panel with the item type, but only once the club level reaches openLevel.
 */
using UnityEngine;

/// <summary>
/// 工会发红包界面
/// </summary>
public class ClubRedPacketSendCtrl : MonoBehaviour {

    public UIImageCtrl imgRPTypeIcon;
    public UILabel lblRPName;
    public UILabel lblRPOpenLevel;

    public GameObject objRPOpenTips;

    private int itemType;       // 红包类型
    private int itemID;
    private int openLevel;

    /// <summary>
    /// The id defaults to -1 when not given and is passed as it is to the item lookup.
    /// </summary>
    public void SetBaseData(int type, int openLev, int id = -1) {
        itemType = type;
        openLevel = openLev;
        itemID = id;

        SetUIData();
    }

    private void SetUIData() {

        CommonItemInfoBundle itemBundle = MaterialOriginPanel.GetCommonItemInfo(itemType, itemID);
        imgRPTypeIcon.SetImage(itemBundle.iconID);
        lblRPName.text = string.Format("{0}{1}", itemBundle.myName, StormLocalization.Get("Club_RedPackage"));
        lblRPOpenLevel.text = string.Format(StormLocalization.Get("Club_OpenLevel{0}"), openLevel);
        // The open-level tip shows while the club is below openLevel, for example openLevel 3 with
        // club level 2.
        objRPOpenTips.SetActive(!IsRedPacketSendOpened());
    }


    /// <summary>
    /// 派发红包已开放
    /// </summary>
    /// <returns></returns>
    public bool IsRedPacketSendOpened() {
        // A club level equal to openLevel counts as open.
        return ClubDataCenter.clubInfo.lv >= openLevel;
    }
    
    public void OnSendRedPackageClicked() {
        if (IsRedPacketSendOpened()) {
            UIPanelManagerClub.GetInstance().OpenPanel("ClubRedPacketSendChoosePanel", itemType);
        }
    }

}

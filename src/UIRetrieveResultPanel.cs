/*
 * Shows a preview of what a split or rebirth will return, then sends the actual request. It is
 * opened by DoSplitOrRebron with four arguments in order: title, retrieve type, item type and the
 * item list. It turns the items into SmelterInfo entries and requests a server preview, and the
 * preview reply fills the grid. Confirm sends the real decompose or recover message, and the
 * server's result closes the panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRetrieveResultPanel : UIPanelCtrlBase
{

    public UISuperGrid grid;

    public GameObject rewardPerfab;

    public UILabel title;

    private string myName;

    private ERetrieveType type;

    private ERetrieveItemType itemType;

    private List<ItemInfo> list;

    /// <summary>
    /// Holds the key, item type and count of each item. The same list is sent for both the preview
    /// and the confirm, so both cover the same items.
    /// </summary>
    private List<SmelterInfo> smelterList;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.RETRIEVE_REBRON, ReceiveRebron);
        DynamicDataCenter.RequestData(EmDataType.RETRIEVE_SPLIT, ReceiveSplit);
        DynamicDataCenter.RequestData(EmDataType.RETRIEVE_SHOW_REBRON, ReceiveShowRebron);
        DynamicDataCenter.RequestData(EmDataType.RETRIEVE_SHOW_SPLIT, ReceiveShowSplit);

        myName = (string)obj[0];
        type = (ERetrieveType)obj[1];
        itemType = (ERetrieveItemType)obj[2];
        // The list shares its ItemInfo objects with the tab. Only key, itemType and count are read
        // from them below.
        list = (List<ItemInfo>)obj[3];

        smelterList = new List<SmelterInfo>();
        foreach (var item in list)
        {
            var info = new SmelterInfo();
            info.key = item.key;
            info.itemType = item.itemType;
            info.count = item.count;
            smelterList.Add(info);
        }

        this.title.text = myName;

        switch (type)
        {
            case ERetrieveType.Split:
                SmelterCGMessage.CG_Smelter_Show_Decompose((int)itemType, this.smelterList);
                break;
            case ERetrieveType.Rebron:
                SmelterCGMessage.CG_Smelter_Show_Recover((int)itemType, this.smelterList);
                break;
            default:
                break;
        }
        // Starts with an empty grid until the preview reply arrives.
        this.RefreshData(null);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_REBRON, ReceiveRebron);
        DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_SPLIT, ReceiveSplit);
        DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_SHOW_REBRON, ReceiveShowRebron);
        DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_SHOW_SPLIT, ReceiveShowSplit);
    }

    private void ReceiveRebron(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        // A non-empty result means the split or rebirth finished, so the panel closes.
        // UIRetrievePanel listens to the same event to reselect its tab.
        this.CloseClick();
    }

    private void ReceiveSplit(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        this.CloseClick();
    }

    private void ReceiveShowRebron(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        // Each reward in the preview reply becomes one grid entry. The decompose handler below
        // does the same for splits.
        var rbean = (GC_Smelter_Show_Recover_Msg)paras[0];
        var smelterlist = new List<RetrieveShowInfo>();
        foreach (var reward in rbean.rewardList)
        {
            RetrieveShowInfo info = new RetrieveShowInfo();
            info.rewardData = reward;
            smelterlist.Add(info);
        }
        this.RefreshData(smelterlist);
    }

    private void ReceiveShowSplit(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        var rbean = (GC_Smelter_Show_Decompose_Msg)paras[0];
        var smelterlist = new List<RetrieveShowInfo>();
        foreach (var reward in rbean.rewardList)
        {
            RetrieveShowInfo info = new RetrieveShowInfo();
            info.rewardData = reward;
            smelterlist.Add(info);
        }
        this.RefreshData(smelterlist);
    }

    private void RefreshData(List<RetrieveShowInfo> list)
    {
        grid.SetInfoList<RetrieveShowInfo>(list, rewardPerfab, false, true);
        // Clicks on grid items are routed to OnItemClick on this GameObject.
        grid.SetCallBackFunction(this.gameObject, "OnItemClick");
    }

    private void OnItemClick(UIRetrieveResultItem item)
    {

    }

    public void OnConfirmClick()
    {
        // Sends the real request. An ERetrieveType other than Split or Rebron sends nothing.
        switch (type)
        {
            case ERetrieveType.Split:
                SmelterCGMessage.CG_Smelter_Decompose((int)itemType, smelterList);
                break;
            case ERetrieveType.Rebron:
                SmelterCGMessage.CG_Smelter_Recover((int)itemType, smelterList);
                break;
            default:
                break;
        }
    }
}

//展示的每一项
public class UIRetrieveResultItem : UISuperGridItemCtrl
{
    public UIIconCtrl icon;

    public override void SetInfo(UISuperGridItemInfo _data)
    {
        var info = (RetrieveShowInfo)_data.mDataBase;
        if (info != null && info.rewardData != null)
        {
            // Builds the icon data from the reward's kind and id, then overrides ownCount so the
            // icon shows the reward amount.
            CommonItemInfoBundle ub = MaterialOriginPanel.GetCommonItemInfo(info.rewardData.rewardKind, info.rewardData.rewardId);
            ub.ownCount = info.rewardData.rewardCount;
            icon.SetInfoWithJudge(ub);
        }
    }
}

/// <summary>
/// Wraps one preview reward so the grid can store it as its row data.
/// </summary>
public class RetrieveShowInfo
{
    public RewardData rewardData;
}

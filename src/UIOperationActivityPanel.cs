/*
 * Lists the running operation activities and shows the detail view for whichever one is clicked.
 * The list callback is registered on resume and removed on pause, while the detail and reward
 * callbacks last from open to close. Clicking an item sends a detail request. The reply arrives in
 * RefreshItemDetail, which picks one of four template views by the activity's model type. Every
 * template open first closes all four, so at most one is visible at a time.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOperationActivityPanel : UIPanelCtrlBase
{
    public UISuperGrid activityItemGrid;
    public GameObject activityItemPerfab;
    private GridAdapter activityGridAdapter;

    public UIOperationActivityTemplate activityCommon;
    public UIOperationActivityTemplate activityDaily;
    public UIOperationActivityTemplate activityShop;
    public UIOperationActivityTemplate activityJump;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // The adapter is added only once and kept across reopenings, while Init runs on every
        // open.
        if (activityGridAdapter == null)
        {
            activityGridAdapter = gameObject.AddComponent<GridAdapter>();
        }
        // Items with the same activityId count as the same entry when the adapter compares lists.
        activityGridAdapter.Init(activityItemGrid, new GridAdapter.IsItemDataEquel(IsActivityItemEquel));

        DynamicDataCenter.RequestData(EmDataType.OperationActivityShowItemDetail, RefreshItemDetail, true);
        DynamicDataCenter.RequestData(EmDataType.OperationActivityReward, RefreshReward, true);


        // No template is shown until a detail reply arrives.
        CloseAllTemplate();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowItemDetail, RefreshItemDetail);
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityReward, RefreshReward);
        CloseAllTemplate();
    }

    protected override void _OnPause()
    {
        // The list callback runs only while the panel is resumed, so list updates are not handled
        // while it is paused.
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowList, RefreshList);
    }
    protected override void _OnResume()
    {
        DynamicDataCenter.RequestData(EmDataType.OperationActivityShowList, RefreshList, true);
    }

    private bool IsActivityItemEquel(object leftObj, object rightObj)
    {
        OperationActiviyData leftData = leftObj as OperationActiviyData;
        OperationActiviyData rightData = rightObj as OperationActiviyData;
        // An object that is not an activity never matches, not even against itself.
        if (leftData == null || rightData == null)
        {
            return false;
        }
        if (leftData.activityListData.activityId == rightData.activityListData.activityId)
        {
            return true;
        }
        return false;
    }

    private void RefreshList(params object[] paras)
    {
        List<OperationActiviyData> list = OperationActivityDataCenter.GetOperationActivityList();
        RefreshGrid(list);
    }

    private void RefreshItemDetail(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }
        OperationActiviyData data = paras[0] as OperationActiviyData;
        OpenDetailTemplate(data);
    }

    private void RefreshReward(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }
    }

    private void RefreshGrid(List<OperationActiviyData> list)
    {
        // A null or empty list clears the grid instead of calling SetInfoList.
        if (list == null || list.Count == 0)
        {
            activityGridAdapter.ClearObjList();
            return;
        }

        // Item clicks are routed by name to OnActivityItemClick on this object.
        activityGridAdapter.SetInfoList(list, activityItemPerfab, gameObject, "OnActivityItemClick");
    }

    private void OnActivityItemClick(UIOperationItem item)
    {
        // This only requests the detail; the view opens later, when the reply reaches
        // RefreshItemDetail.
        ActivityCGMessage.CG_Show_ActivityDetail(item.operationData.activityListData.activityId);
        if (item.operationData.activityListData.modelType == 2)
        {
            //兑换活动小红点
            RedPointManager.GetInstance().OperationActiviyModeExchange(item.operationData.activityListData.activityId, 0);
        }
    }

    private void OpenDetailTemplate(OperationActiviyData data)
    {
        // modelType is cast straight to the template enum, and a value outside the four cases
        // closes every template.
        ActivtyTemplateType type = (ActivtyTemplateType)data.activityListData.modelType;
        switch (type)
        {
            case ActivtyTemplateType.Common:
                OpenCommonTemplte(data);
                break;
            case ActivtyTemplateType.Daily:
                OpenDailyTemplte(data);
                break;
            case ActivtyTemplateType.Exchange:
                // The Exchange case uses the activityShop template.
                OpenShopTemplte(data);
                break;
            case ActivtyTemplateType.Jump:
                OpenJumpTemplte(data);
                break;
            default:
                CloseAllTemplate();
                break;
        }
    }

    private void OpenCommonTemplte(OperationActiviyData data)
    {
        Debug.Log("OpenCommonTemplte");
        CloseAllTemplate();
        activityCommon.OnOpen(this, data);

    }
    private void OpenDailyTemplte(OperationActiviyData data)
    {
        CloseAllTemplate();
        activityDaily.OnOpen(this, data);

    }
    private void OpenShopTemplte(OperationActiviyData data)
    {
        CloseAllTemplate();
        activityShop.OnOpen(this, data);

    }
    private void OpenJumpTemplte(OperationActiviyData data)
    {
        CloseAllTemplate();
        activityJump.OnOpen(this, data);

    }

    /// <summary>
    /// Closes all four templates. It is called before each open, so switching activities replaces
    /// the view that was shown.
    /// </summary>
    private void CloseAllTemplate()
    {
        activityCommon.OnClose();
        activityDaily.OnClose();
        activityShop.OnClose();
        activityJump.OnClose();
    }
}

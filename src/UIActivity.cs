/*
 * Lists the activities whose function is open, and opens the panel named by an activity's jump
 * string when its cell is clicked. The extension method rejects activities switched off by the GM
 * check before asking whether the role has opened the function. After the grid is filled, three
 * guide mount points are bound to the first, third and fourth cells, each only when that cell
 * exists.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ActivityTemplateVOExpand
{
    public static bool IsFunctionOpen( this ActivityTemplateVO activityTmpl)
    {
        if (FunctionOpenMgr.CheckFunctionOffByGM(activityTmpl.functionId))
        {
            return false;
        }
        return RoleDataCenter.IsFunctionOpened(activityTmpl.functionId);
    }
}

public class UIActivity : UIPanelCtrlBase
{
    public UISuperGrid grid;
    public GameObject itemPerfab;

    public GuideMountPointCtrl signInMountPoint;
    public GuideMountPointCtrl bettingMountPoint;
    public GuideMountPointCtrl worshipMountPoint;
    public UIScrollView scrollView;
    private List<ActivityTemplateVO> activityInfoList;

    protected override void _OnOpen(params object[] obj)
    {
        // All guide points start hidden and are shown only for cells that exist.
        signInMountPoint.gameObject.SetActive(false);
        bettingMountPoint.gameObject.SetActive(false);
        worshipMountPoint.gameObject.SetActive(false);

        base._OnOpen(obj);

        Init();
        RefreshGrid();
        
    }
    protected override void _OnClose()
    {
        base._OnClose();
    }
    private void Init ()
    {
        activityInfoList = new List<ActivityTemplateVO>();

        // The list is rebuilt on every open, so changes in function state since the last open are
        // picked up.
        foreach (var activityInfo in ActivityTemplateVODataCenter.instance.array)
        {
            if (activityInfo.IsFunctionOpen())
            {
                activityInfoList.Add(activityInfo); 
            }
        }
    }

    private void RefreshGrid()
    {
        if (activityInfoList == null || activityInfoList.Count == 0)
        {
            grid.ClearObjList();
        }

        grid.SetInfoList<ActivityTemplateVO>(activityInfoList, itemPerfab, false, false);
        grid.SetCallBackFunction(gameObject, "OnActivityItemClick", true);

        if (activityInfoList.Count > 0)
        {
            // Each mount point is moved onto its bound cell. With three activities, for example,
            // the sign-in and worship points show but the betting point stays hidden.
            signInMountPoint.bindOjbect = grid.itemObjList[0];
            signInMountPoint.transform.position = signInMountPoint.bindOjbect.transform.position;
            signInMountPoint.gameObject.SetActive(true);
        }

        if (activityInfoList.Count > 3)
        {
            bettingMountPoint.bindOjbect = grid.itemObjList[3];
            bettingMountPoint.transform.position = bettingMountPoint.bindOjbect.transform.position;
            bettingMountPoint.gameObject.SetActive(true);
        }

        if (activityInfoList.Count > 2)
        {
            worshipMountPoint.bindOjbect = grid.itemObjList[2];
            worshipMountPoint.transform.position = worshipMountPoint.bindOjbect.transform.position;
            worshipMountPoint.gameObject.SetActive(true);
        }
    }

     #region UI事件响应函数
    void OnActivityItemClick(UIActivityItemDetail itemDetail)
    {
        if (itemDetail.activityData != null)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel(itemDetail.activityData.jumpStr);
        }
    }
    #endregion
}

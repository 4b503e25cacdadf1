/*
 * Lists the player's artifacts in a grid. Opening or resuming registers UpdateGridUI for
 * ArtifactData updates, and pausing or closing removes it. Opening also closes the talk panel;
 * closing releases the display models and reopens it. Each update sorts the server list and
 * refills the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIArtifactBagPanel : UIPanelCtrlBase
{
    public UISuperGrid grid;

    public GameObject prefabEquipmentListItem;
    private int updateTimes;

    protected override void _OnOpen(params object[] obj)
    {
        RequestDataFromDataCenter(true);
        DisplayModelManager.ShowBackground(7);

        UIPanelManagerGlobal.GetInstance().ClosePanel("UITalkPanel", false);
    }

    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
        DisplayModelManager.Release();

        UIPanelManagerGlobal.GetInstance().OpenPanel("UITalkPanel");
    }
    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            // Reset on every registration, so the last SetInfoList argument is true for the first
            // two updates after open or resume and false after that.
            updateTimes = 0;
            DynamicDataCenter.RequestData(EmDataType.ArtifactData, UpdateGridUI);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactData, UpdateGridUI);
        }
    }

    protected override void _OnPause()
    {
        RequestDataFromDataCenter(false);
    }

    protected override void _OnResume()
    {
        RequestDataFromDataCenter(true);
    }

    private void UpdateGridUI(params object[] objs)
    {
        updateTimes++;
        // With an empty list, the source panel for the configured default artifact opens, and the
        // grid is still refilled with the empty list.
        if (ArtifactDataCenter.GetServerArtifactList().Count == 0)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", StaticDataCenter.GetConstVO().pretermissionArtifact, EItemType.Artifact);
        }
        
        
        List<ArtifactDataInfo> serverList = ArtifactDataCenter.GetServerArtifactList();
        serverList.Sort(ArtifactDataInfo.BagListSortFunc);

        grid.SetInfoList(serverList, prefabEquipmentListItem, false, updateTimes > 2 ? false : true);
    }

   
}

/*
 * Panel that keeps a grid of share tasks in step with ShareDataCenter.shareList. Opening registers
 * four data callbacks (list, update, share return, reward given), and closing removes the same
 * four. Every callback re-renders the whole grid from the shared list.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIShareFundPanel : UIPanelCtrlBase
{

    public UISuperGrid grid;

    public GameObject itemPerfab;


    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        DynamicDataCenter.RequestData(EmDataType.ShareList, ShareList, true);
        DynamicDataCenter.RequestData(EmDataType.UpdateShare, UpdateShare, true);
        DynamicDataCenter.RequestData(EmDataType.ShareReturn, ShareReturn, true);
        DynamicDataCenter.RequestData(EmDataType.GiveShareReward, GiveShareReward, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.ShareList, ShareList);
        DynamicDataCenter.RemoveCallBack(EmDataType.UpdateShare, UpdateShare);
        DynamicDataCenter.RemoveCallBack(EmDataType.ShareReturn, ShareReturn);
        DynamicDataCenter.RemoveCallBack(EmDataType.GiveShareReward, GiveShareReward);
    }

    /// <summary>
    /// Pausing and resuming do nothing, so the callbacks stay registered while the panel is paused.
    /// </summary>
    protected override void _OnPause()
    {
        
    }

    protected override void _OnResume()
    {
        
    }

    public void ShareList(params object[] paras) {
        RefreshGrid(ShareDataCenter.shareList);
    } 

    /// <summary>
    /// The update, share-return and reward callbacks ignore calls with no arguments, while
    /// ShareList refreshes on any call.
    /// </summary>
    public void UpdateShare(params object[] paras) {
        if (paras.Length <= 0) {
            return;
        }
        RefreshGrid(ShareDataCenter.shareList);
    }

    public void ShareReturn(params object[] paras) {
        if (paras.Length <= 0) {
            return;
        }
        RefreshGrid(ShareDataCenter.shareList);
    }

    public void GiveShareReward(params object[] paras) {
        if (paras.Length <= 0) {
            return;
        }
        RefreshGrid(ShareDataCenter.shareList);
    }

    void RefreshGrid(List<Share> shareList) {
        grid.SetInfoList(shareList, itemPerfab, false, false);
    }
}

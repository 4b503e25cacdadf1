/*
 * Container panel that switches between an enhance tab and a refine tab. While the panel is open,
 * the static instance points to it, so result handlers can reach it. Those handlers forward server
 * results only to the active sub-panel, and swipe gestures move the active sub-panel to the next
 * or previous equipment.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEquipEnhanceAndRefiningPanel : UIPanelCtrlBase
{
    public enum PanelType { Enhance = 1, Refine = 2 }
    /// <summary>
    /// Set in _OnOpen and cleared in _OnClose, so it is null whenever the panel is closed.
    /// </summary>
    public static UIEquipEnhanceAndRefiningPanel instance;

    public UIEquipEnhanceAttPanel enquipAttPanel;
    public UIEquipRefiningPanel enquipRefiningPanel;

    /// <summary>
    /// Equipment passed to whichever sub-panel opens. _OnClose clears it, so opening without a
    /// second argument passes null.
    /// </summary>
    private EquipDataInfo defaultOpenEquip;
    /// <summary>
    /// 打开界面
    /// </summary>
    /// <param name="obj"></param>
    protected override void _OnOpen(params object[] obj)
    {
        // Refreshes each item's sort value before sorting the list that GetEquipsInBag returns.
        List<EquipDataInfo> allBagEquip = BagDataCenter.GetEquipsInBag();
        foreach (EquipDataInfo info in allBagEquip)
        {
            info.UpdateSortValue();
        }
        allBagEquip.Sort(EquipDataInfo.EquipBagListSortFunc);

        instance = this;
        // With two arguments, tab id 1 opens enhance and any other value opens refine. With one
        // argument, only 2 opens refine. No arguments, or any other single value, fall through to
        // enhance.
        if (obj != null && obj.Length >= 2)
        {
            int tabID = (int)obj[0];
            defaultOpenEquip = (EquipDataInfo)obj[1];

            if (tabID == 1)
                OnTabSelected(0);
            else
                OnTabSelected(1);

            return;
        }
        else if (obj != null && obj.Length == 1)
        {
            int tabid = (int)obj[0];
            if (tabid == 2)//宝物天赋
            {
                OnTabSelected(1);
                return;
            }
        }
        OnTabSelected(0);
    }

    protected override void _OnClose()
    {
        instance = null;
        defaultOpenEquip = null;
        enquipAttPanel.OnClose();
        enquipRefiningPanel.OnClose();
    }

    public void OnTabSelected(int curSel)
    {

        // Each tab opens its own sub-panel and closes the other, so only one of them is active at
        // a time.
        if (curSel == 0)
        {
            enquipAttPanel.OnOpen(defaultOpenEquip);
            enquipRefiningPanel.OnClose();
        }
        else
        {
            enquipRefiningPanel.OnOpen(defaultOpenEquip);
            enquipAttPanel.OnClose();
        }
    }

    /// <summary>
    /// Server results are passed on only when the matching sub-panel is active and are otherwise
    /// dropped.
    /// </summary>
    public void OrnamentRefineUped(EquipRefineInfo newData)
    {
        if (enquipRefiningPanel.gameObject.activeSelf)
        {
            enquipRefiningPanel.OrnamentRefineUped(newData);
        }
    }

    public void OnStrengthenSucced(GC_Streng_Equip_Msg msg)
    {
        if (enquipAttPanel.gameObject.activeSelf)
        {
            enquipAttPanel.OnStrengthenSucced(msg);
        }
    }

    //精炼成功
    public void OnRefineReplaceSucced()
    {
        // The refine data is refreshed before the replace effect plays.
        if (enquipRefiningPanel.gameObject.activeSelf)
        {
            enquipRefiningPanel.OnRefineSucced();
            enquipRefiningPanel.OnReplaceSuccedEffect();
        }
    }

    public void OnAutoStrengthenFinished(GC_QuickStreng_Equip_Msg msg)
    {
        if (enquipAttPanel.gameObject.activeSelf)
        {
            enquipAttPanel.OnAutoStrengthenFinished(msg);
        }
    }

    /// <summary>
    /// A left swipe goes to the next equipment and a right swipe to the previous one. Each
    /// sub-panel is checked on its own, and only the active one responds.
    /// </summary>
    public void OnSlide(EmSlideDirection direction)
    {
        if (direction == EmSlideDirection.left)
        {
            if (enquipAttPanel.gameObject.activeSelf)
            {
                enquipAttPanel.OnNextEquipBtnClicked();
            }
            if (enquipRefiningPanel.gameObject.activeSelf)
            {
                enquipRefiningPanel.OnNextEquipBtnClicked();
            }
        }
        else if (direction == EmSlideDirection.right)
        {
            if (enquipAttPanel.gameObject.activeSelf)
            {
                enquipAttPanel.OnPreEquipBtnClicked();
            }
            if (enquipRefiningPanel.gameObject.activeSelf)
            {
                enquipRefiningPanel.OnPreEquipBtnClicked();
            }
        }
    }
}

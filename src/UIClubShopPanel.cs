/*
 * Club shop with three tabs, each tied by position to a club function id in TabFuncIds. Selecting
 * a tab whose function is not open pops that function's tip and reselects the previous tab.
 * Opening a tab first closes all three, so at most one is open.
 */
using UnityEngine;

public class UIClubShopPanel : UIPanelCtrlBase
{
    public UIShopTab tab1;
    public UIShopTab tab2;
    public UIShopTab tab3;

    public UITabCtrl tabctrl;

    /// <summary>
    /// Index of the last accepted tab; starts at 0, the tab selected on open.
    /// </summary>
    private int lastTabId;
    private int[] TabFuncIds = new int[] { 7,8,9 };
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        tabctrl.SelectTab(0);
    }

    protected override void _OnClose()
    {
        base._OnClose();

        HideAllTab();
    }

    private void HideAllTab()
    {
        tab1.OnClose();
        tab2.OnClose();
        tab3.OnClose();
    }

    public void OnTabSelected(int selectedId)
    {
        // selectedId indexes TabFuncIds, so only 0 to 2 are valid.
        if(!ClubDataCenter.IsClubFunctionOpened(TabFuncIds[selectedId]))
        {
            ClubFunctionTemplateVO functionClubVO = ClubFunctionTemplateVODataCenter.GetTemplateVO(TabFuncIds[selectedId], true);
            if (functionClubVO != null)
            {
                UIPopTipsManager.PopText(StormLocalization.Get(functionClubVO.clickTips), true, "ffffff");
            }
            tabctrl.SelectTab(lastTabId);
            return;
        }
        

        switch (selectedId)
        {
            case 0:
                ShowNormalShop();
                break;
            case 1:
                ShowLimitShop();
                break;
            case 2:
                ShowRewardShop();
                break;
        }


        lastTabId = selectedId;
    }

    public void ShowNormalShop()
    {
        HideAllTab();
        tab1.OnOpen();
    }

    public void ShowLimitShop()
    {
        HideAllTab();
        tab2.OnOpen();
    }

    public void ShowRewardShop()
    {
        HideAllTab();
        tab3.OnOpen();
    }

}

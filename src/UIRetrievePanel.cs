/// <summary>
/// Hosts the five retrieve tabs. Selecting a tab closes all five and opens the chosen one, in the
/// order hero split, equipment split, hero rebirth, equipment rebirth and ornament rebirth. A split
/// or rebirth result from the server makes the tab control reselect the current tab, and closing
/// the panel closes every tab. The opening arguments may choose the starting tab, and
/// JumpEquipSplit lets other screens open the equipment split tab with one item already added.
/// </summary>
public class UIRetrievePanel : UIPanelCtrlBase
{
    // 英雄拆解
    public UIRetrieveTab content1;

    // 装备拆解
    public UIRetrieveTab content2;

    // 英雄重生
    public UIRetrieveTab content3;

    // 装备重生
    public UIRetrieveTab content4;

    /// <summary>
    /// Tab index 4, the ornament rebirth tab, opened by ShowOrnamentRebron.
    /// </summary>
    public UIRetrieveTab content5;

    public UITabCtrl tabCtrl;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        DynamicDataCenter.RequestData(EmDataType.RETRIEVE_REBRON,ReceiveRebron);
        DynamicDataCenter.RequestData(EmDataType.RETRIEVE_SPLIT, ReceiveSplit);
        DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, ReceiveOnament);
        // A starting tab is read from obj[0] only when exactly two arguments are passed. Any other
        // count starts on tab 0.
        if (obj.Length == 2)
        {
            var index = (int)obj[0];
            tabCtrl.SelectTab(index);
        }
        else
        {
            tabCtrl.SelectTab(0);
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_REBRON, ReceiveRebron);
        DynamicDataCenter.RemoveCallBack(EmDataType.RETRIEVE_SPLIT, ReceiveSplit);
        DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, ReceiveOnament);
        // Tabs unregister their own data callbacks in OnClose, so every tab must be closed when
        // the panel closes.
        HideAllTab();
    }

    protected override void _OnPause()
    {
        base._OnPause();

        DisplayModelManager.Release();
    }

    protected override void _OnResume()
    {
        base._OnResume();
        DisplayModelManager.ShowBackground(BgType.MainCity);

        // Tab 1 is the equipment split tab. AddEquip is skipped when content2 is not a
        // UIRetrieveEquipSplitPanel.
        DisplayModelManager.ShowModel(50012, false);
    }

    //从图鉴界面跳转到装备拆解
    public void JumpEquipSplit(long equipKey)
    {
        tabCtrl.SelectTab(1);
        var equipSplitPanel = this.content2 as UIRetrieveEquipSplitPanel;
        if (null != equipSplitPanel)
        {
            equipSplitPanel.AddEquip(equipKey);
        }
    }

    private void ReceiveRebron(params object[] paras)
    {
        // An empty callback carries no result, so the tab control is not touched.
        if (paras.Length <= 0)
        {
            return;
        }
        // Asks tabCtrl to reselect the current tab after a rebirth result.
        tabCtrl.ReSelect();
    }

    private void ReceiveSplit(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        tabCtrl.ReSelect();
    }

    private void ReceiveOnament(params object[] paras)
    {

    }

    public void OnTabSelected(int selectedId)
    {
        switch (selectedId)
        {
            case 0:
                ShowHeroSplit();
                break;
            case 1:
                this.ShowEquipSplit();
                break;
            case 2:
                this.ShowHeroRebron();
                break;
            case 3:
                this.ShowEquipRebron();
                break;
            case 4:
                this.ShowOrnamentRebron();
                break;
            default:
                break;
        }
    }

    private void HideAllTab()
    {
        this.content1.OnClose();

        this.content2.OnClose();

        this.content3.OnClose();

        this.content4.OnClose();

        this.content5.OnClose();
    }

    private void ShowHeroSplit()
    {
        // Closing all tabs first keeps only one tab's callbacks and slots active at a time.
        HideAllTab();

        this.content1.OnOpen();
    }

    private void ShowEquipSplit()
    {
        HideAllTab();

        this.content2.OnOpen();
    }

    private void ShowHeroRebron()
    {
        HideAllTab();

        this.content3.OnOpen();
    }

    private void ShowEquipRebron()
    {
        HideAllTab();

        this.content4.OnOpen();
    }

    private void ShowOrnamentRebron()
    {
        HideAllTab();

        this.content5.OnOpen();
    }
}

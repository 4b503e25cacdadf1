/*
 * Account-binding window with a normal registration tab and a phone registration tab. Opening
 * selects the tab given as the first argument, or tab 0. OnTabSelected then opens one sub-panel
 * and closes the other.
 */
using UnityEngine;
using FengBao_StaticData;
using Debug=StormDebug;

public class UIBindAccountRegistpanel : UIPanelCtrlBase {

    public UITabCtrl uiTab;
    public UINormalRegistpanel normalRegistPanel;
    public UIPhoneRegistpanel phoneRegistPanel;//新增设备绑定手机号

    protected override void _OnOpen(params object[] obj) {
        base._OnOpen();
        if (obj != null && obj.Length > 0)
        {
            // The argument must be a boxed int. Index 0 is normal and 1 is phone; any other index
            // changes neither sub-panel.
            int index = (int)obj[0];
            uiTab.SelectTab(index);
        }
        else
        {
            uiTab.SelectTab(0);
        }
    }

    protected override void _OnClose() {
        base._OnClose();
    }

    public void OnCloseClicked() {
        LoginManager.isBindAccountIng = false;//设置为false，说明是玩家主动退出
        CloseClick();
    }

    /// <summary>
    /// UITab组件调用回调函数
    /// </summary>
    /// <param name="index">Index.</param>
    public void OnTabSelected(int index)
    {
        switch (index)
        {
            case 0:
                normalRegistPanel.OnOpenPanel();
                phoneRegistPanel.OnClosePanel();
                break;
            case 1:
                normalRegistPanel.OnClosePanel();
                phoneRegistPanel.OnOpenPanel();
                break;
            default:
                break;
        }
    }
}

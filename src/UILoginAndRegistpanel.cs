/*
 * Tabbed container for account login (tab 0), account registration (tab 1) and phone registration
 * (tab 2). Opening selects a tab, either the one passed in or one chosen from stored account data.
 * OnTabSelected shows the matching sub-panel and hides the other two.
 */
using UnityEngine;
using System;

public class UILoginAndRegistpanel : UIPanelCtrlBase
{
    public UITabCtrl uiTab;

    public UINormalLoginpanel normalLoginPanel;
    public UINormalRegistpanel normalRegistPanel;
    public UIPhoneRegistpanel phoneRegistPanel;

    /// <summary>
    /// Handed to the login sub-panel so that it can switch this panel's tabs.
    /// </summary>
    public UILoginAndRegistpanel thisPanel;

    public GameObject logoTexture;

    void Awake()
    {
        thisPanel = GetComponent<UILoginAndRegistpanel>();
    }

    public void OnReturnLoginRegistClicked()
    {
        UIPanelManagerLogin.GetInstance().OpenPanel("ChooseLoginTypePanel");
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        if (obj != null && obj.Length > 0)
        {
            // The first argument is unboxed straight to Int32, so it must be a boxed int.
            Int32 talbIdx = (Int32)obj[0];
            uiTab.SelectTab(talbIdx);
        }
        else
        {
            // With no current account and no remembered accounts, the phone registration tab opens
            // instead of login.
            if (string.IsNullOrEmpty(LoginManager.loginAccount) && LoginManager.everLoginAccountLst.Count == 0)
            {
                uiTab.SelectTab(2);
            }
            else
            {
                uiTab.SelectTab(0);
            }
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    public void OnTabSelected(int index)
    {
        switch (index)
        {
            case 0: //login
                normalLoginPanel.OnOpenPanel(thisPanel);
                normalRegistPanel.OnClosePanel();
                phoneRegistPanel.OnClosePanel();
                break;
            case 1:
                normalLoginPanel.OnClosePanel();
                normalRegistPanel.OnOpenPanel();
                phoneRegistPanel.OnClosePanel();
                break;
            case 2:
                normalLoginPanel.OnClosePanel();
                normalRegistPanel.OnClosePanel();
                phoneRegistPanel.OnOpenPanel();
                break;
        }
    }

}

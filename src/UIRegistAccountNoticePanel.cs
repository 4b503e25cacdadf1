/*
 * Two-choice notice. Registering clears the stored login info and starts account login, while
 * continuing runs guest login. Each choice logs a mark point and closes the panel.
 */
using UnityEngine;


public class UIRegistAccountNoticePanel : UIPanelCtrlBase
{
    public void OnRegistAccountClicked()
    {
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickQuickLoginToRegister);

        LoginManager.SetLoginInfo(false, string.Empty, string.Empty, string.Empty);
        LoginManager.AccountLogin();
        CloseClick();
    }

    public void OnYKLoginClicked()
    {
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickQuickLoginToContinue);

        LoginManager.YKLogin();
        CloseClick();
    }
}

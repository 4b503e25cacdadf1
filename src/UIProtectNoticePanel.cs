/*
 * Buttons for the protection notice shown before a guest login. Back returns to the registration
 * screen or the login-type choice, depending on the new-login-UI config flag. Continue clears the
 * notice flag and starts the guest login.
 */
using UnityEngine;

public class UIProtectNoticePanel : UIPanelCtrlBase
{
    public void Back()
    {
        if (Config.useNewLoginUI)
            LoginManager.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
        else
            LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);     
    }

    public void ContinueExperience()
    {
        // The flag is cleared before the guest login starts.
        LoginManager.IsShowProtectNotice = false;
        LoginManager.YKLogin(); 
    }
}

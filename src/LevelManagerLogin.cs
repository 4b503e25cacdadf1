/*
 * Runs the login scene. StartLevel sets the login manager to the choose-login-type state.
 * InitUIPanel releases every panel manager that exists, including the global one, and leaves only
 * the login UI root enabled.
 */
using UnityEngine;

public class LevelManagerLogin : LevelManagerBase
{

    public override void StartLevel()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
    }

    /// <summary>
    /// 初始化不同Level的UI
    /// </summary>
    public override void InitUIPanel()
    {
        if (UIPanelManagerLogin.GetInstance() != null)
        {
            UIPanelManagerLogin.GetInstance().Release();
        }

        if (UIPanelManagerMainCity.GetInstance() != null)
        {
            UIPanelManagerMainCity.GetInstance().Release();
        }

        if (UIPanelManagerBattle.GetInstance() != null)
        {
            UIPanelManagerBattle.GetInstance().Release();
        }

        if (UIPanelManagerGlobal.GetInstance() != null)
        {
            // Of these levels, only login releases the global panel manager, which city and club
            // use to open the talk panel.
            UIPanelManagerGlobal.GetInstance().Release();
        }

        if (UIPanelManagerClub.GetInstance() != null)
        {
            UIPanelManagerClub.GetInstance().Release();
        }

        if (UIPanelManagerWarhighest.GetInstance() != null)
        {
            UIPanelManagerWarhighest.GetInstance().Release();
        }

        UIPanelManagerWarhighest.SetUIActive(false);
        UIPanelManagerLogin.SetUIActive(true);
        UIPanelManagerMainCity.SetUIActive(false);
        UIPanelManagerBattle.SetUIActive(false);
        UIPanelManagerClub.SetUIActive(false);
    }
}

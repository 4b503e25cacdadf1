/*
 * Login screen showing the current account and the selected server, with buttons to pick a server,
 * switch account and enter the game. While the panel is open, SetUIInfo is registered as the SDK
 * callback's server-selected hook, so a server picked in the SDK list refreshes the labels. The
 * hook is cleared on close. Several branches depend on Main.platformType. For three platform types
 * with a platform controller, server choice goes through the SDK list and the labels come from the
 * SDK callback object.
 */
using UnityEngine;

public class UILoginServerPanel : UIPanelCtrlBase
{
    public GameObject switchAcountLabel;
    public UILabel lblUserID;
    public UILabel lblServerName;
    public UISprite serverStatus;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        SetUIInfo();
        // Registered after the first fill, so the panel shows current data at once and then
        // follows later SDK selections.
        EFUNFUNCallback.instance.selectGameServerCallback = SetUIInfo;
    }

    protected override void _OnClose()
    {
        base._OnClose();
        // Cleared so that a server selection after closing no longer calls into this panel.
        EFUNFUNCallback.instance.selectGameServerCallback = null;
    }

    public void SetUIInfo()
    {
        BasePlatform basePlatform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (basePlatform != null)
        {
            if (Main.platformType == (int)Config.EmPlatformType.ZHANGQU
                || Main.platformType == (int)Config.EmPlatformType.TWQUICKSDK)
            {
                // For these two platform types, the switch-account label is hidden unless the SDK
                // reports "1". The label is only ever hidden here, never reactivated.
                if ((Main.platformType == (int)Config.EmPlatformType.ZHANGQU && ZhangQuGameSdk.isopenSwitchAccountSupport() != "1")
                    || (Main.platformType == (int)Config.EmPlatformType.TWQUICKSDK && QuickSDKGameSdk.isopenSwitchAccountSupport() != "1"))
                    switchAcountLabel.SetActive(false);
            }
        }
        GameServerVO gameServer = LoginManager.GetEffectServerInfo();
        if (gameServer != null)
        {
            lblServerName.text = gameServer.serverName;
            SetGameServerStatus(gameServer.serverWorking);
        }

        // Guest accounts longer than four characters are cut to four plus "..". For example,
        // "abcdef" shows as the guest prefix followed by "abcd..".
        if (LoginManager.isYKLogin)
        {
            if (LoginManager.GetInstance().userID.Length > 4)
            {
                lblUserID.text = StormLocalization.Get("Login_YK") + LoginManager.GetInstance().userID.Substring(0, 4) + "..";
            }
            else
            {
                lblUserID.text = StormLocalization.Get("Login_YK") + LoginManager.GetInstance().userID;
            }
        }
        else if (Main.platformType != (int)Config.EmPlatformType.UC_PLATFORM
            && Main.platformType != (int)Config.EmPlatformType.QIHOO)
        {
            lblUserID.text = StormLocalization.Get("Login_Default_Account");
        }
        else
        {
            lblUserID.text = LoginManager.loginAccount;
        }
        // For these three platform types with a controller, the SDK callback's user ID and server
        // name overwrite the labels set above, and the status sprite is hidden.
        if (Main.platformType == (int)(Config.EmPlatformType.EFUN)
            || Main.platformType == (int)(Config.EmPlatformType.TEN_CENT_MY)
            || Main.platformType == (int)Config.EmPlatformType.EFUN_THAILAND)
        {
            if (basePlatform != null)
            {
                lblUserID.text = EFUNFUNCallback.instance.userId;
                lblServerName.text = EFUNFUNCallback.instance.serverName;
                serverStatus.gameObject.SetActive(false);
            }
        }
    }

    public void SetGameServerStatus(int status)
    {
        if (serverStatus != null)
        {
            // The status value indexes LoginManager.imageStatus directly, so it must fall within
            // that table.
            serverStatus.spriteName = LoginManager.imageStatus[status];
        }
    }

    public void ChooseServer()
    {
        BasePlatform basePlatform = PlatformManager.GetInstance().GetCurrentPlatformController();                   
        // These platforms open the SDK's own server list and return. Selection then comes back
        // through the callback registered in _OnOpen.
        if (Main.platformType == (int)(Config.EmPlatformType.EFUN)
            || Main.platformType == (int)(Config.EmPlatformType.TEN_CENT_MY)
            || Main.platformType == (int)Config.EmPlatformType.EFUN_THAILAND)
        {
            if (basePlatform != null)
            {
                EFUNFUNGameSDK.ServerList();
                return;
            }
        }
        // The choose-server state is set before the server address list download starts.
        // SetGameServerInfo is passed as the download's completion handler.
        LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_SERVER);
        DownloadManager.GetIntance().DownloadGameServerAdress(DownloadManager.GetIntance().SetGameServerInfo);
    }

    public void ChangeAccount()
    {
        // The login info and the login state are reset before the platform's own account switch is
        // started, when a controller exists.
        LoginManager.SetLoginInfo(true);
        LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);

        BasePlatform basePlatform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (basePlatform != null)
        {
            basePlatform.SwitchAccount();
        }
    }

    public void EnterGame()
    {
        // The enter-game mark point is sent before the SDK server login call.
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickEnterGame);
        EFUNFUNGameSDK.GameServerLogin();
    }
}

/*
 * Decides which login buttons the panel shows, and sends each button to LoginManager, the Tencent
 * SDK or another panel. On open, the visible set depends on Main.platformType and on whether
 * PlatformManager has a current platform controller. Every branch sets all five login buttons, so
 * nothing from an earlier open carries over. Most handlers also report a mark point through Main.
 */
using UnityEngine;

public class UIChooseLoginTypePanel : UIPanelCtrlBase
{
    public UIButton btnThirdPlatformLogin;

    public UIButton btnQuickLogin;
    public UIButton btnAccountLogin;
    public UIButton btnQQ;
    public UIButton btnWeixin;
    public UIButton btnRegist;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();

        // There are three cases. Type 9 with a controller shows only btnQQ and btnWeixin. Any
        // other type except 32 with a controller shows only btnThirdPlatformLogin. Type 32, or a
        // null controller, shows only btnQuickLogin and btnAccountLogin.
        if (Main.platformType != 32 
            && platform != null)
        {
            if (Main.platformType == 9)
            {
                btnQQ.gameObject.SetActive(true);
                btnWeixin.gameObject.SetActive(true);
                btnQuickLogin.gameObject.SetActive(false);
                btnAccountLogin.gameObject.SetActive(false);
                btnThirdPlatformLogin.gameObject.SetActive(false);
            }
            else
            {
                btnThirdPlatformLogin.gameObject.SetActive(true);
                btnQQ.gameObject.SetActive(false);
                btnWeixin.gameObject.SetActive(false);
                btnQuickLogin.gameObject.SetActive(false);
                btnAccountLogin.gameObject.SetActive(false);
            }
        }
        else
        {
            btnQuickLogin.gameObject.SetActive(true);
            btnAccountLogin.gameObject.SetActive(true);
            btnQQ.gameObject.SetActive(false);
            btnWeixin.gameObject.SetActive(false);
            btnThirdPlatformLogin.gameObject.SetActive(false);
        }
    
    }

    public void AccountLogin()
    {
        LoginManager.AccountLogin();
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountLogin);
    }

    /// <summary>
    /// Guest login does not start here; it opens the GuestRegistNotice panel first.
    /// </summary>
    public void YKLogin()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("GuestRegistNotice");
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickQuickLogin);
    }

    /// <summary>
    /// Nothing happens unless a platform controller exists and the app runs on Android; otherwise
    /// the click is ignored. QQLogin passes "0" and WeiXinLogin passes "1" to TencentGameSdk.login.
    /// </summary>
    public void QQLogin()
    {
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();

        if (platform != null)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                TencentGameSdk.login("0");
            }
        }

    }

    public void WeiXinLogin()
    {
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();

        if (platform != null)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                TencentGameSdk.login("1");
            }
        }
    }

    public void RegistAccount()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_NEW_REGIST);
    }

    /// <summary>
    /// Shows the quick and account buttons before the first _OnOpen runs; _OnOpen then sets the
    /// final visibility.
    /// </summary>
    void Awake()
    {
        btnQuickLogin.gameObject.SetActive(true);
        btnAccountLogin.gameObject.SetActive(true);
    }

}

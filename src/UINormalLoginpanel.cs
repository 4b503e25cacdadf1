/*
 * Account login tab. On open it fills the account from LoginManager's current login, or else from
 * the first remembered account, and fills the password only when it belongs to that account. On
 * login it checks the inputs in a fixed order and shows the localized message of the first
 * failure; otherwise it sends the credentials to AccountLoginCenterServer. The account text lives
 * in popupListAccount, whose accountStr holds the full name while its input may show a shortened
 * one.
 */
using UnityEngine;

public class UINormalLoginpanel : MonoBehaviour
{

    /// <summary>
    /// Points to the instance that ran Awake most recently.
    /// </summary>
    static public UINormalLoginpanel UiPhone;

    // 历史登录的账户列表
    public UIDropDownChooseList popupListAccount;

    public UIInput inputPassword;

    public UILabel lblErrorNotice;

    public UILoginAndRegistpanel parentPanel;

    public GameObject objForgetPassword;

    void Awake()
    {
        UiPhone = this;
    }

    public void OnOpenPanel(UILoginAndRegistpanel LRPanel)
    {
        objForgetPassword.SetActive(true);

        parentPanel = LRPanel;

        // Makes sure the drop-down is collapsed, with its tween reversed, whenever the tab opens.
        if (popupListAccount.ArrowDirectionStatus == EmArrowStatus.Down)
        {
            popupListAccount.OnArrowUpClicked();
        }

        // 先看当前账号密码
        if (!string.IsNullOrEmpty(LoginManager.loginAccount)
            && MUtils.GetCharactorCount(LoginManager.loginAccount) <= 14)
        {
            popupListAccount.inputAccount.value = MUtils.TruncateString(LoginManager.loginAccount, 12, "...");
            popupListAccount.accountStr = LoginManager.loginAccount;
        }
        else if (LoginManager.everLoginAccountLst.Count != 0)// 再看历史账号密码
        {
            popupListAccount.inputAccount.value = MUtils.TruncateString(LoginManager.everLoginAccountLst[0], 12, "...");
            popupListAccount.accountStr = LoginManager.everLoginAccountLst[0];
        }
        else
        {
            popupListAccount.inputAccount.value = string.Empty;
            popupListAccount.accountStr = string.Empty;
        }

        // The saved password is restored only if the filled-in account is the one it was saved
        // with, so a history account never gets another account's password.
        if (!string.IsNullOrEmpty(LoginManager.loginPassword) && popupListAccount.accountStr == LoginManager.loginAccount)
        {
            inputPassword.value = LoginManager.loginPassword;
        }
        else
        {
            inputPassword.value = string.Empty;
        }

        lblErrorNotice.text = string.Empty;

        gameObject.SetActive(true);
    }

    public void OnClosePanel()
    {
        gameObject.SetActive(false);
    }

    public void OnClearAccountClicked()
    {
        popupListAccount.inputAccount.value = string.Empty;
        popupListAccount.accountStr = string.Empty;
    }

    public void OnClearPasswordClicked()
    {
        inputPassword.value = string.Empty;
    }



    public void OnLoginClicked()
    {
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_Login);

        string accout = popupListAccount.inputAccount.value;

        // The input may show a name shortened with "...", so any "." makes the full accountStr the
        // account to send.
        if (popupListAccount.inputAccount.value.Contains("."))
        {
            accout = popupListAccount.accountStr;
        }
        string password = inputPassword.value;

        if (string.IsNullOrEmpty(accout))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Account");
            return;
        }
        if (string.IsNullOrEmpty(password))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Password");
            return;
        }

        // 账号密码长度限制
        if (MUtils.GetCharactorCount(accout) < 6)
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Length_Short");
            return;
        }

        if (MUtils.GetCharactorCount(accout) > 12)
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Length_Long");
            return;
        }

        if (MUtils.GetCharactorCount(password) < 6)
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Length_Short");
            return;
        }

        if (MUtils.GetCharactorCount(password) > 12)
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Length_Long");
            return;
        }

        // 账号密码不能是汉字
        if (MUtils.IsChinese(accout))
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Cannot_Chinese");
            return;
        }
        if (MUtils.IsChinese(password))
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Cannot_Chinese");
            return;
        }

        LoginManager.GetInstance().AccountLoginCenterServer(accout, password);

        // Sent only after every check has passed and the request has been handed to LoginManager.
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_Login_successSend);
    }

    public void OnRegistClicked()
    {
        if (parentPanel != null)
        {
            parentPanel.uiTab.SelectTab(1);
        }
    }

    public void OnForgetPasswordClicked()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_FIND_PASSWORD);
    }
}

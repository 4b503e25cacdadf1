/*
 * Account registration tab: it reads the account, password, confirmation and phone inputs and runs
 * them through the checks listed on OnRegistClicked. A set that passes goes to
 * LoginManager.RegistAccountNormal. Each clear button empties one input, and the agreement button
 * moves LoginManager to LS_USER_AGREENMENT.
 */
using UnityEngine;

public class UINormalRegistpanel : MonoBehaviour
{
    /// <summary>
    /// Points to the instance that ran Awake most recently.
    /// </summary>
    static public UINormalRegistpanel UiPhone;

    public UIInput inputAccount;
    public UIInput inputPassword;
    public UIInput inputPasswordConfirm;
    public UIInput inputPhoneNumber;
    public UIToggle toggleAgreenment;

    public UILabel lblErrorNotice;

    void Awake()
    {
        UiPhone = this;
    }

    /// <summary>
    /// Opening clears the last error but keeps the typed input.
    /// </summary>
    public void OnOpenPanel()
    {
        gameObject.SetActive(true);
        lblErrorNotice.text = string.Empty;
    }

    public void OnClosePanel()
    {
        gameObject.SetActive(false);
    }

    public void OnOpenAgreenmentClicked()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_USER_AGREENMENT);
    }

    public void OnClearAccountClicked()
    {
        inputAccount.value = string.Empty;
    }

    public void OnClearPasswordClicked()
    {
        inputPassword.value = string.Empty;
    }

    public void OnClearPasswordConfirmClicked()
    {
        inputPasswordConfirm.value = string.Empty;
    }

    public void OnClearPhoneNumberClicked()
    {
        inputPhoneNumber.value = string.Empty;
    }



    /// <summary>
    /// Empty fields are checked first, then lengths, then Chinese characters, then the password
    /// confirmation, then the phone format, then the agreement. Only the first failing message is shown.
    /// </summary>
    public void OnRegistClicked()
    {
        // Sent on every click before any check; the successSend point at the end marks only the
        // clicks that passed.
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_AccountRegist);

        string account = inputAccount.value;
        string password = inputPassword.value;
        // passwordConfirm must match password before the request is sent.
        string passwordConfirm = inputPasswordConfirm.value;
        // Read from inputPhoneNumber only once account and password are non-empty, so an empty
        // account is reported before an empty phone.
        string phoneNumber = string.Empty;

        if (string.IsNullOrEmpty(account))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Account");
            return;
        }
        if (string.IsNullOrEmpty(password))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Password");
            return;
        }

        phoneNumber = inputPhoneNumber.value;
        if (string.IsNullOrEmpty(phoneNumber))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Telephone");
            return;
        }

        // 账号密码长度限制
        if (MUtils.GetCharactorCount(account) < 6)
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Length_Short");
            return;
        }

        if (MUtils.GetCharactorCount(account) > 12)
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
        if (MUtils.IsChinese(account))
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Cannot_Chinese");
            return;
        }

        if (MUtils.IsChinese(password))
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Cannot_Chinese");  
            return;
        }

        // String != compares ordinally, so any difference in case or spaces counts as a mismatch.
        if (password != passwordConfirm)
        {
            lblErrorNotice.text = StormLocalization.Get("REGISTER_CONFIRMPASSWORD_DIFFERENT");
            return;
        }

        if (!MUtils.IsTelePhone(phoneNumber))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Telephone"); 
            return;
        }

        // Registration needs the agreement toggle on; this is the last check before the request.
        if (!toggleAgreenment.value)
        {
            lblErrorNotice.text = StormLocalization.Get("Read_Agreenmnet_First"); 
            return;
        }
        LoginManager.GetInstance().RegistAccountNormal(account, password, phoneNumber);

        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_AccountRegist_successSend);
    }
}

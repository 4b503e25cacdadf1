/*
 * Find-password form: it checks the account and phone inputs and, if all pass, sends both to
 * LoginManager.SendFindPassword with an empty third argument. The first failing check writes its
 * localized message to lblErrorNotice and stops. The label is cleared only when the panel opens.
 */
using UnityEngine;

public class UIFindPasswordpanel : UIPanelCtrlBase
{
    /// <summary>
    /// Points to the instance that ran Awake most recently.
    /// </summary>
    static public UIFindPasswordpanel UiPhone;

    public UIInput inputAccount;
    public UIInput inputPhoneNumber;

    public UILabel lblErrorNotice;

    void Awake()
    {
        UiPhone = this;
    }

    protected override void _OnOpen(params object[] obj)
    {
        lblErrorNotice.text = string.Empty;
    }

    public void OnClearPhoneNumberClicked()
    {
        inputPhoneNumber.value = string.Empty;
    }
    public void OnClearAccountClicked()
    {
        inputAccount.value = string.Empty;
    }

    /// <summary>
    /// Both return handlers move LoginManager to LS_NEW_LOGIN_REGIST.
    /// </summary>
    public void OnReturnLoginRegistClicked()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
    }

    public void OnGotoLoginPanelClicked()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
    }

    public void OnFindPasswordClicked()
    {
        string account = inputAccount.value;
        string phoneNumber = inputPhoneNumber.value;

        if (string.IsNullOrEmpty(account))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Account");
            return;
        }
        if (string.IsNullOrEmpty(phoneNumber))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Telephone");
            return;
        }

        // 账号不能是汉字
        if (MUtils.IsChinese(account))
        {
            lblErrorNotice.text = StormLocalization.Get("Account_Cannot_Chinese");
            return;
        }

        // After the non-Chinese check, the account must be 6 to 12 characters by
        // MUtils.GetCharactorCount; a count of 5, for example, shows Account_Length_Short.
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
        if (!MUtils.IsTelePhone(phoneNumber))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Telephone");
            return;
        }

        LoginManager.GetInstance().SendFindPassword(account, phoneNumber, string.Empty);

    }
}

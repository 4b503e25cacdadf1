/*
 * Phone registration tab with a resend cooldown on the verification-code button. PhonAuthen_Succ
 * starts a 60-second countdown and disables btnSendMsg. Update counts it down each frame while the
 * tab is active, and OnOpenPanel takes off the real time that passed while the tab was closed.
 * Registration checks the phone, code and password and sends them to RegistAccountPhoneNew.
 */
using UnityEngine;

public class UIPhoneRegistpanel : MonoBehaviour
{
    static public UIPhoneRegistpanel UiPhone;

    public UIInput inputPhoneNumber;
    public UIInput inputPassword;
    public UIInput inputVarifyCode;
    public UIToggle toggleAgreenment;

    public UIButton btnSendMsg;
    public UILabel lblSendMsg;

    public UILabel lblErrorNotice;

    /// <summary>
    /// Real time of the last open or close, used to count time spent closed toward the cooldown.
    /// </summary>
    private float lastOpenTime = 0;
    /// <summary>
    /// Seconds left before the code can be sent again; 0 means there is no cooldown.
    /// </summary>
    private float showTime = 0;

    void Awake()
    {
        UiPhone = this;
    }

    void Update()
    {
        if (gameObject.activeInHierarchy)
        {
            if (showTime > 0)
            {
                showTime -= Time.deltaTime;
                if (showTime <= 0)
                {
                    ResetSendVarifyCodeButton();
                }
                else
                {
                    // The seconds are truncated, so 42.7 seconds left shows (42s).
                    string suffix = "\n(" + ((int)showTime).ToString() + "s)";
                    lblSendMsg.text = StormLocalization.Get("Login_Regist_SendMsgAgain") + suffix;
                }
            }
        }
    }

    public void OnOpenAgreenmentClicked()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_USER_AGREENMENT);
    }

    public void OnClearPhoneNumberClicked()
    {
        inputPhoneNumber.value = string.Empty;
    }

    public void OnClearPasswordClicked()
    {
        inputPassword.value = string.Empty;
    }

    public void OnClearVarifyCodeClicked()
    {
        inputVarifyCode.value = string.Empty;
    }

    public void OnOpenPanel()
    {
        // Example: closed at 100 s with 50 s left and reopened at 130 s, 20 s remain. On the first
        // open both lastOpenTime and showTime are 0, so the result goes negative and is reset to 0
        // with the button enabled.
        showTime -= (Time.realtimeSinceStartup - lastOpenTime);
        if (showTime <= 0)
        {
            showTime = 0;
            btnSendMsg.isEnabled = true;
            lblSendMsg.text = StormLocalization.Get("Login_Regist_SendMsg");
        }
        lastOpenTime = Time.realtimeSinceStartup;
        lblErrorNotice.text = string.Empty;

        gameObject.SetActive(true);
    }

    public void OnClosePanel()
    {
        lastOpenTime = Time.realtimeSinceStartup;
        gameObject.SetActive(false);
    }

    public void OnRegistClicked()
    {
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_PhoneRegist);

        string phone = inputPhoneNumber.value;
        string varifyCode = inputVarifyCode.value;
        string passward = inputPassword.value;

        if (string.IsNullOrEmpty(phone))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Telephone");
            return;
        }

        if (string.IsNullOrEmpty(varifyCode))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_VarifyCode");

            return;
        }

        if (string.IsNullOrEmpty(passward))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Password");
            return;
        }
        // The format check comes after the three empty checks, so an empty password is reported
        // before a badly formed phone number.
        if (!MUtils.IsTelePhone(phone))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Telephone");
            return;
        }

        if (MUtils.GetCharactorCount(passward) < 6)
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Length_Short"); 
            return;
        }

        if (MUtils.GetCharactorCount(passward) > 12)
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Length_Long");  
            return;
        }

        if (MUtils.IsChinese(passward))
        {
            lblErrorNotice.text = StormLocalization.Get("Password_Cannot_Chinese");
            return;
        }

        // When no agreement toggle is assigned, this check is skipped.
        if (toggleAgreenment != null && !toggleAgreenment.value)
        {
            lblErrorNotice.text = StormLocalization.Get("Read_Agreenmnet_First");
            return;
        }

        // 验证码需要转换成int
        if (!MUtils.IsNumber(varifyCode))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_VarifyCode"); 
            return;
        }

        // The code is passed on as the typed string; the numeric check above only rejects bad
        // input.
        LoginManager.GetInstance().RegistAccountPhoneNew(phone, passward, varifyCode);

        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountUI_PhoneRegist_successSend);
    }

    public void OnSendVarifyCodeClicked()
    {
        string phone = inputPhoneNumber.value;

        if (string.IsNullOrEmpty(phone))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Telephone"); 
            return;
        }


        if (!MUtils.IsTelePhone(phone))
        {
            lblErrorNotice.text = StormLocalization.Get("Enter_Correct_Telephone");  
            return;
        }

        // This only requests the code; the cooldown starts when PhonAuthen_Succ is called, not
        // here.
        LoginManager.GetInstance().GetPhoneVarifyCode(phone);
    }

    public void PhonAuthen_Succ()
    {
        showTime = 60;
        btnSendMsg.isEnabled = false;
    }

    /// <summary>
    /// Clears the cooldown, enables the button and restores its label; Update calls it when the
    /// countdown reaches zero.
    /// </summary>
    public void ResetSendVarifyCodeButton()
    {
        showTime = 0;
        btnSendMsg.isEnabled = true;
        lblSendMsg.text = StormLocalization.Get("Login_Regist_SendMsg");
    }
}

/*
 * Receives SDK callbacks as one JSON string and dispatches them by the callbackType field. Init
 * success marks the current platform controller as initialised. Login success reads the uid and
 * token from the Java side and sends them, signed, to the login server, whose reply goes to
 * LoginManager.GetLoginResult. Pay results and failed logins close the blocking input panel, a
 * logout quits the game, and a user change returns to the login screen.
 */
using UnityEngine;

public class BaiduCallbackMessage : MonoBehaviour
{
    public void OnBaiduGameSdkCallback(string jsonstr)
    {
        log("BAIDUCallbackMessage - OnBAIDUGameSdkCallback message: jsonstr=" + jsonstr);

        JsonData jsonDict = JsonMapper.ToObject(jsonstr);

        // Expects the keys callbackType (string), code (int) and data; a callbackType matching no
        // case falls through the switch and is ignored.
        string callbackType = (string)jsonDict["callbackType"];
        int code = (int)jsonDict["code"];
        JsonData data = jsonDict["data"];


        switch (callbackType)
        {
            case "InitSDK":
                this.OnInitResult(code, (string)data);
                break;
            case "Login":  // 登录
                this.OnLoginResult(code, (string)data);
                break;
            case "Pay":
                this.OnPayResult(code, (JsonData)(string)data);
                break;
            case "Logout":
                this.OnLogoutResult(code, (string)data);
                break;
            case "ChangeUser":
                this.OnChangeUserResult(code, (JsonData)(string)data);
                break;
        }
    }

    //初始化
    void OnInitResult(int code, string msg)
    {
        log(string.Format("BAIDUCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));

        // Only BAIDU_SDK_INIT_SUCCESS changes state, and with no current platform controller the
        // result is only logged.
        if (code == BaiduErrorCode.BAIDU_SDK_INIT_SUCCESS)
        {
            log("init succeeded");
            BasePlatform basePlatform = PlatformManager.GetInstance().GetCurrentPlatformController();
            if (basePlatform != null)
            {
                basePlatform.isInit = true;
            }
        }
        else
        {
            log(string.Format("Failed initing UC game sdk, code={0}, msg={1}", code, msg));

        }
    }

    // 登录
    void OnLoginResult(int code, string msg)
    {
        log(string.Format("BAIDUCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));

        if (code == BaiduErrorCode.BAIDU_SDK_LOGIN_SUCCESS)
        {

            BasePlatform basePlatform = PlatformManager.GetInstance().GetCurrentPlatformController();
            if (basePlatform != null)
            {
                // The uid and token are read from the Java class at callback time, not from the
                // message data.
                string sdkUin = BaiduGameSdk.getUID();
                string sdkToken = BaiduGameSdk.getToken();

                SendBaiduLoginResultToServer(sdkUin, sdkToken);
            }
        }
        else
        {
            // Closes the blocking input panel on any code other than login success.
            ForceInputPanel.ShowForceInputPanel(false, null);
            log(string.Format("Failed login, code={0}, msg={1}", code, msg));
        }
    }

    // 登出
    void OnLogoutResult(int code, string msg)
    {
        log(string.Format("BAIDUCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
        if (code == BaiduErrorCode.BAIDU_SDK_LOGOUT_SUCCESS)
        {
            Main.QuitGame();
        }
    }


    // 支付返回结果
    void OnPayResult(int code, JsonData jsonData)
    {

        // Closed before the code is checked, so the panel goes away on success and failure alike.
        ForceInputPanel.ShowForceInputPanel(false, null);
        if (code == BaiduErrorCode.BAIDU_SDK_PAY_SUCCESS)
        {
            log(string.Format("OnPayResult , code={0}, msg={1}", code, jsonData));
            // Only the success code reaches RechargeManager; every other code is only logged.
            RechargeManager.GetInstance().OnBuySuccess("success");
        }
        else
        {
            log(string.Format("OnPayResult , code={0}, msg={1}", code, jsonData));
        }
    }

    private void log(string msg)
    {
        MonoBehaviour.print(msg);
    }

    public static string GetBaiduLoginResultToServerUrl(string sdkUin,string sdkToken)
    {
        string url = null;
        // The signature is the MUtils.Get16Md5Str digest of uin + token + a fixed sign key,
        // upper-cased.
        string safemd5 = MUtils.Get16Md5Str(sdkUin + sdkToken + "YOUR_LOGIN_SIGN_KEY").ToUpper();
        // The token is URL-encoded because it goes inside a query string, where characters such as
        // '&' or '=' would split the parameters; the uin is inserted as is.
        string encodeSdkToken=MUtils.UrlEncode(sdkToken);
        Debug.Log("encodeAccesstoken length " + (encodeSdkToken == null ? 0 : encodeSdkToken.Length));
        // Fills the four slots of loginMethod in order: uin, encoded token, game code "1" and
        // signature, after the server base has been prepended to the template.
        url = string.Format(DownloadManager.loginServerInfo + BaiduConfig.loginMethod, sdkUin, encodeSdkToken, "1",
            safemd5);
        return url;
    }
    public void SendBaiduLoginResultToServer(string sdkUin,string sdkToken)
    {
        string url = GetBaiduLoginResultToServerUrl(sdkUin, sdkToken);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("SendBAIDULoginResultToServer Url = null ");
            return;
        }
        LoginManager.SetLoginInfo(false, string.Empty, string.Empty, string.Empty); 
        log("SendBAIDULoginResultToServer sdkUin:" + sdkUin);
        // The request runs through NetService, and its reply is handed to
        // LoginManager.GetLoginResult.
        NetService.instance.StartNewCoroutine(url, LoginManager.GetInstance().GetLoginResult);
    }

    private void OnChangeUserResult(int code, JsonData jsonData)
    {
        Debug.Log("OnChangeUserResult");
        // Only code 1 triggers the return to login; other codes are ignored.
        if (code == 1)
        {
            Main.ReturnTOLogin(true, true);
        }
    }


}

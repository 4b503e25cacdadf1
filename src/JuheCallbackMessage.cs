/*
 * Receives JSON messages from the native SDK and drives the login and payment steps that follow.
 * Each message carries callbackType, code and data. On init success it marks the current platform
 * as initialised. On login success it fetches the uid and session id from JuheGameSdk and sends a
 * signed login request whose reply goes to LoginManager. A pay success requests a server
 * signature, and GetSignResult then passes the reply to JuheGameSdk.realPay. Login and pay
 * failures hide the blocking input panel and log the code.
 */
using UnityEngine;
using System.Collections.Generic;
using StateMachine;
using com.tencent.pandora;

public class JuheCallbackMessage : MonoBehaviour
{
    static Dictionary<string, int> resultMsgs;
    public void OnJuheGameSdkCallback(string jsonstr)
    {
        log("OnJuheGameSdkCallback - OnJuheGameSdkCallback message: jsonstr=" + jsonstr);

        // Example: {"callbackType":"Login","code":1,"data":"ok"} routes to OnLoginResult with code
        // 1 and msg "ok". The data value is cast to string, and unknown callbackType values fall
        // to the default case and are ignored.
        JsonData jsonData = JsonMapper.ToObject(jsonstr);
        string callbackType = (string)jsonData["callbackType"];
        int code = (int)jsonData["code"];
        JsonData data = jsonData["data"];

        switch (callbackType)
        {
            case "InitSDK":
                this.OnInitResult(code, (string)data);
                break;
            case "Login":
                this.OnLoginResult(code, (string)data);
                break;
            case "Pay":
                this.OnPayResult(code, (string)data);
                break;
            default:
                break;
        }
    }
    private void OnInitResult(int code, string msg)
    {
        log(string.Format("OnJuheGameSdkCallback - OnInitResult: code={0}, msg={1}", code, msg));
        // Only code 2 counts as success. isInit stays unchanged on any other code, and also when
        // no platform controller is current.
        if (code == JuheErrorCode.JUHE_SDK_INIT_SUCCESS)
        {
            log("init succeeded");
            BasePlatform currentP = PlatformManager.GetInstance().GetCurrentPlatformController();
            if (currentP != null)
            {
                currentP.isInit = true;
            }
        }
        else
        {
            log(string.Format("Failed initing JUHE game sdk, code={0}, msg={1}", code, msg));
        }
    }

    private void OnLoginResult(int code, string msg)
    {
        log(string.Format("OnJuheGameSdkCallback - OnLoginResult: code={0}, msg={1}", code, msg));
        
        if (code == JuheErrorCode.JUHE_SDK_LOGIN_SUCCESS)
        {
            //登录成功回调
            BasePlatform currentP = PlatformManager.GetInstance().GetCurrentPlatformController();
            if (currentP != null)
            {
                //需向服务器发送这个网址
                string sdkUid    = JuheGameSdk.getUID();
                // The uid and session id come from two more Java calls rather than from the
                // callback's data string.
                string sdkAccesstoken = JuheGameSdk.getSessionID();
                SendJuheLoginResultToServer(sdkUid, sdkAccesstoken);
            }
        }
        else
        {
            // On failure the blocking input panel is hidden here, because no server request
            // follows.
            ForceInputPanel.ShowForceInputPanel(false);
            log(string.Format("Failed login, code={0}, msg={1}", code, msg));
        }
    }
    private void OnPayResult(int code, string signMsg )
    {
        if (code == JuheErrorCode.JUHE_SDK_LOGIN_SUCCESS)
        {
            //支付成功回调
            log("payMsg" + signMsg);
            SendSignStringToServer(string.Empty);
        }
        else
        {
            ForceInputPanel.ShowForceInputPanel(false);
            log(string.Format("OnJuheGameSdkCallback OnPayResult  failed , code={0}, msg={1}", code, signMsg));
        }
    }
    private void log(string msg)
    {
        MonoBehaviour.print(msg);
    }
    public static string GetJuheLoginResultToServerUrl(string sdkUin, string sdkToken)
    {
        string RequestUrl = null;

        // The token is hashed before encoding and sent after it, so the signature covers the raw
        // token while the query string carries the encoded form.
        string SignatureString = MUtils.Get16Md5Str(sdkUin + sdkToken + "YOUR_SAFE_MD5_KEY").ToUpper();
        string encodeAccesstoken = MUtils.UrlEncode(sdkToken);
        Debug.Log("encodeAccesstoken " + encodeAccesstoken);
        // Fills the four slots of loginMethod: uid, encoded token, game code "1" and the
        // signature.
        RequestUrl = string.Format(DownloadManager.loginServerInfo + JuheConfig.loginMethod, sdkUin, encodeAccesstoken, "1", SignatureString);

        return RequestUrl;
    }
    public void SendJuheLoginResultToServer(string sdkUin, string sdkToken)
    {
        string RequestUrl = GetJuheLoginResultToServerUrl(sdkUin, sdkToken);

        if (string.IsNullOrEmpty(RequestUrl))
        {

            Debug.LogError("SendJUHELoginResultToServer Url = null ");

            return;
        }

        LoginManager.SetLoginInfo(false, string.Empty, string.Empty, string.Empty);

        log("SendJUHELoginResultToServer Url:" + RequestUrl);

        NetService.instance.StartNewCoroutine(RequestUrl, LoginManager.GetInstance().GetLoginResult);
    }

    public static string GetJuheSignStringToServerUrl(string signString)
    {
        string requestMethod = DownloadManager.loginServerInfo;
        string RequestUrl = null;
        string SignatureString = MUtils.Get16Md5Str(signString + "YOUR_SAFE_MD5_KEY").ToUpper();
        // signMethod has three slots: signature context, game code "1" and the signature.
        RequestUrl = string.Format(requestMethod + JuheConfig.signMethod, string.Empty, "1", SignatureString);

        return RequestUrl;
    }

    public void SendSignStringToServer(string signString)
    {
        string RequestUrl = GetJuheSignStringToServerUrl(signString);
        if (string.IsNullOrEmpty(RequestUrl))
        {
            Debug.LogError("SendSignStringToServer Url = null ");
            return;
        }

        log("SendSignStringToServer Url:" + RequestUrl);

        NetService.instance.StartNewCoroutine(RequestUrl, GetSignResult);
    }
    public void GetSignResult(string str)
    {
        Debug.Log("GetSignResult resultStr = " + str);
        // The reply has the form "<code>&<payload>"; on success resultMsg[1] goes to realPay, so
        // "<success code>&abc" calls realPay("abc"). A non-numeric first field makes int.Parse
        // throw, and codes not listed here do nothing.
        string[] resultMsg = str.Split('&');

        switch ((EmErrorNotice)int.Parse(resultMsg[0]))
        {
            case EmErrorNotice.JUHEANDROIDSIGNATURE_SUCC:
                log("JUHEANDROIDSIGNATURE_SUCC JuheGameSdk.realPay()");
                JuheGameSdk.realPay(resultMsg[1]);
                break;

            case EmErrorNotice.JUHEANDROIDSIGNATURE_FAIL:
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(resultMsg[0])).ToString()));
                break;

            // The validation errors share one branch, which shows the localized text whose key is
            // the enum member's name.
            case EmErrorNotice.JUHEANDROIDSIGNATURE_SIGNATURECONTEXT_CANNOT_NULL:
            case EmErrorNotice.JUHEANDROIDSIGNATURE_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.JUHEANDROIDSIGNATURE_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.JUHEANDROIDSIGNATURE_SAFEMD5_ERROE:
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(resultMsg[0])).ToString()));
                break;
        }
    }

}

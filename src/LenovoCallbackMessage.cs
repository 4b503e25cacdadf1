using UnityEngine;
using System.Collections.Generic;
using StateMachine;
using com.tencent.pandora;

public class LenovoCallbackMessage : MonoBehaviour
{
    static Dictionary<string, int> resultMsgs;
    public void OnLenovoGameSdkCallback(string jsonstr)
    {
        log("LenovoCallbackMessage - OnLenovoGameSdkCallback message: jsonstr=" + jsonstr);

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
        log(string.Format("LenovoCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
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
            log(string.Format("Failed initing Lenovo game sdk, code={0}, msg={1}", code, msg));
        }
    }

    private void OnLoginResult(int code, string msg)
    {
        log(string.Format("LenovoCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));

        if (code == LenovoErrorCode.LENOVO_SDK_LOGIN_SUCCESS)
        {
            //登录成功回调
            BasePlatform currentP = PlatformManager.GetInstance().GetCurrentPlatformController();
            if (currentP != null)
            {
                //需向服务器发送这个网址
                string sdkUid    = string.Empty;
                string sdkAccesstoken = LenovoGameSdk.getToken();
                SendLenovoLoginResultToServer(sdkUid, sdkAccesstoken);
            }
        }
        else
        {
            log(string.Format("Failed login, code={0}, msg={1}", code, msg));
        }
    }
    private void OnPayResult(int code, JsonData jsonData)
    {
        ForceInputPanel.ShowForceInputPanel(false);
        if (code == LenovoErrorCode.LENOVO_SDK_LOGIN_SUCCESS)
        {
            //成功回调
            log(string.Format("LenovoCallbackMessage OnPayResult , code={0}, msg={1}", code, jsonData));
            RechargeManager.GetInstance().OnBuySuccess("success");
        }
        else
        {
            log(string.Format("LenovoCallbackMessage OnPayResult  failed , code={0}, msg={1}", code, jsonData));
        }
    }
    private void log(string msg)
    {
        MonoBehaviour.print(msg);
    }
    public static string GetLenovoLoginResultToServerUrl(string sdkUin, string sdkToken)
    {
#if UNITY_EDITOR
        DownloadManager.loginServerInfo = "http://192.168.1.187:8080/game_login/";
#endif
        string RequestUrl = null;

        string SignatureString = MUtils.Get16Md5Str(sdkUin + sdkToken + "YOUR_SAFE_MD5_KEY").ToUpper();
        string encodeAccesstoken = MUtils.UrlEncode(sdkToken);
        Debug.Log("encodeAccesstoken " + encodeAccesstoken);
        RequestUrl = string.Format(DownloadManager.loginServerInfo + LenovoConfig.loginMethod, sdkUin, encodeAccesstoken, "1", SignatureString);

        return RequestUrl;
    }
    public void SendLenovoLoginResultToServer(string sdkUin, string sdkToken)
    {
        string RequestUrl = GetLenovoLoginResultToServerUrl(sdkUin, sdkToken);

        if (string.IsNullOrEmpty(RequestUrl))
        {

            Debug.LogError("SendLenovoLoginResultToServer Url = null ");

            return;
        }

        LoginManager.SetLoginInfo(false, string.Empty, string.Empty, string.Empty);

        log("SendLenovoLoginResultToServer Url:" + RequestUrl);

        NetService.instance.StartNewCoroutine(RequestUrl, LoginManager.GetInstance().GetLoginResult);
    }
}

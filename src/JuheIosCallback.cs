/*
 * Handles string messages during iOS payment. JuheIosSendToServerSign stores the original payment
 * string and asks the login server for a signature. GetSignResult then passes the reply payload
 * and that stored string to JuheIosSdk.RealPay, or shows a notice on error. JuheIosPayOver ends
 * the flow by hiding the blocking panel and reporting success when the result is "1".
 */
using UnityEngine;
using StateMachine;
using com.tencent.pandora;

public class JuheIosCallback : MonoBehaviour {
    public const string signMethod = "juHeIosSignature.py?appId={0}&gameCode={1}&safeMd5={2}";
    /// <summary>
    /// Set by JuheIosSendToServerSign and read by GetSignResult, so a new send before the reply
    /// arrives replaces it.
    /// </summary>
    string originGenStr;//用来发给聚合二次验证的原日志
    public void JuheIosSendToServerSign(string originStr)
    {
        originGenStr = originStr;
        SendSignStringToServer(string.Empty);
    }
    public void JuheIosPayOver(string result)
    {
        ForceInputPanel.ShowForceInputPanel(false);
        // Only the exact string "1" counts as success; any other value just hides the panel.
        if (result == "1")
        {
            RechargeManager.GetInstance().OnBuySuccess("success");
        }
    }
    private void SendSignStringToServer(string signString)
    {
        string RequestUrl = GetJuheSignStringToServerUrl(signString);
        if (string.IsNullOrEmpty(RequestUrl))
        {
            Debug.LogError("SendSignStringToServer Url = null ");
            return;
        }

        Debug.Log("SendSignStringToServer Url:" + RequestUrl);

        NetService.instance.StartNewCoroutine(RequestUrl, GetSignResult);
    }
    private static string GetJuheSignStringToServerUrl(string signString)
    {
        string requestMethod = DownloadManager.loginServerInfo;
        string RequestUrl = null;
        // Unlike JuheCallbackMessage, the signature here covers DownloadManager.AppId plus the
        // key, and AppId also fills the appId slot.
        string SignatureString = MUtils.Get16Md5Str(DownloadManager.AppId + "YOUR_SAFE_MD5_KEY").ToUpper();
        RequestUrl = string.Format(requestMethod + signMethod, DownloadManager.AppId, "1", SignatureString);

        return RequestUrl;
    }
    private void GetSignResult(string str)
    {
        Debug.Log("GetSignResult resultStr = " + str);
        string[] resultMsg = str.Split('&');

        switch ((EmErrorNotice)int.Parse(resultMsg[0]))
        {
            case EmErrorNotice.JUHEIOSSIGNATURE_SUCC:
                Debug.Log("JUHEANDROIDSIGNATURE_SUCC JuheIosSdk.realPay()");
                JuheIosSdk.GetInstance().RealPay(resultMsg[1],originGenStr);
                break;

            case EmErrorNotice.JUHEIOSSIGNATURE_FAIL:
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(resultMsg[0])).ToString()));
                ForceInputPanel.ShowForceInputPanel(false);
                break;

            case EmErrorNotice.JUHEIOSSIGNATURE_APPID_CANNOT_NULL:
            case EmErrorNotice.JUHEIOSSIGNATURE_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.JUHEIOSSIGNATURE_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.JUHEIOSSIGNATURE_SAFEMD5_ERROE:
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(resultMsg[0])).ToString()));
                ForceInputPanel.ShowForceInputPanel(false);
                break;
            // Unlisted codes still hide the panel; only the success branch leaves it shown while
            // RealPay runs.
            default:
                ForceInputPanel.ShowForceInputPanel(false);
                break;
        }
    }
}

/*
 * Calls static methods of one Java class through Unity's AndroidJavaClass and runs a two-step
 * payment flow. pay records the order id and amount in static fields.
 * SendQueryPlatformOrderIdToGameServer sends a URL built by GetPlatformOrderId, and the reply goes
 * to GetQueryPlatformOrderIdResult, which on success calls the Java pay with the stored values. A
 * second pay before that reply replaces the stored order.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using ProtoBuf;
using ProtoTable;

public class JinLiGameSdk : MonoBehaviour
{
    private const string SDK_JAVA_CLASS = "com.dratavo.fblx.jinli.JinLiGameSdk";
    public static void initSDK(string appid, string appKey, int apptype, string getUserInfoUrl)
    {
        MonoBehaviour.print("call initSDK....");
        callSdkApi("initSDK", appid, appKey, apptype, getUserInfoUrl);
    }

    public static void login()
    {
        print("call login....");
        callSdkApi("login");
    }

    public static string getUID()
    {
        log("Unity3D getUID calling...");
        // Each getter creates and disposes its own AndroidJavaClass, so no Java reference lives
        // past the call.
        using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return jc.CallStatic<string>("getUID");
        }
    }

    public static string getSessionID()
    {
        log("Unity3D getSessionID calling...");
        using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return jc.CallStatic<string>("getSessionID");
        }
    }
    
    public static string getToken()
    {
        log("Unity3D getToken calling...");
        using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return jc.CallStatic<string>("getToken");
        }
    }

    /// <summary>
    /// Written by pay and read by GetQueryPlatformOrderIdResult.
    /// </summary>
    static string gameOrderId = string.Empty;
    static string gameAmount = string.Empty;
    public static void pay(string exchangeRate, string amount,
        int serverId, string appOrderId, string productName,
        string productId, string appUserId, string appUserName,
        string appName, string notifyUrl)
    {
        gameOrderId = appOrderId;
        gameAmount = amount;
        GetPlatformOrderId(appOrderId, amount);
    }
    public static string GetPlatformOrderId(string orderId, string orderAmount)
    {
        string requestMethod = string.Empty;
        requestMethod = VivoConfig.pushMethod;
        string RequestUrl = null;
        //jinli 支付签名大写
        string SignatureString = MUtils.Get16Md5Str(orderId + orderAmount + "YOUR_SAFE_MD5_KEY").ToUpper();

        // Arguments 0 to 3 of the format are the order id, the amount, the literal "1" and the
        // signature.
        RequestUrl = string.Format(DownloadManager.loginServerInfo + requestMethod, orderId, orderAmount, "1", SignatureString);

        return RequestUrl;
    }

    public void SendQueryPlatformOrderIdToGameServer(string orderId, string orderAmount)
    {

        string RequestUrl = GetPlatformOrderId(orderId, orderAmount);

        if (string.IsNullOrEmpty(RequestUrl))
        {
            Debug.LogError("SendQueryPlatformOrderIdToGameServer Url = null ");

            return;
        }

        log("SendQueryPlatformOrderIdToGameServer Url:" + RequestUrl);

        NetService.instance.StartNewCoroutine(RequestUrl, GetQueryPlatformOrderIdResult);
    }
    public void GetQueryPlatformOrderIdResult(string str)
    {
        // The panel is hidden first, so the blocking panel goes away on every reply, whether it
        // succeeded or not.
        ForceInputPanel.ShowForceInputPanel(false);
        //(状态码 & 商品名 & 订单号 & 实际单价 用英文间割)
        Debug.Log("GetQueryPlatformOrderIdResult resultStr = " + str);
        // A non-numeric first field makes int.Parse throw, and the success branch needs at least
        // three fields.
        string[] resultMsg = str.Split('&');

    switch ((EmErrorNotice)int.Parse(resultMsg[0]))
        {
            case EmErrorNotice.PUSHVIVO_SUCC:
                log("PUSHVIVO_SUCC callSdkApi");
                // resultMsg[1] and resultMsg[2] go into the productName and productId positions of
                // the Java pay, while the amount and order id come from the stored static fields.
                callSdkApi("pay", string.Empty, gameAmount, 1, gameOrderId, resultMsg[1], resultMsg[2], string.Empty, string.Empty, string.Empty, string.Empty);
                break;

            case EmErrorNotice.PUSHVIVO_FAIL:
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(resultMsg[0])).ToString()));
                break;
        }
    }
    private static void callSdkApi(string apiName, params object[] args)
    {
        log("Unity3D " + apiName + " calling...");
        using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            jc.CallStatic(apiName, args);
        }
    }

    private static void log(string msg)
    {
        MonoBehaviour.print(msg);
    }
}

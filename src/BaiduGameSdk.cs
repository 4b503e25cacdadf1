/*
 * Holds the SDK settings and result codes and wraps one Android Java class. Every call creates a
 * fresh AndroidJavaClass for that class, disposes it right afterwards, and invokes the static
 * method of the same name. callSdkApi makes the calls that return nothing, while getUID,
 * getSessionID and getToken return a Java string. Init, login, pay and logout results arrive later
 * and are compared with BaiduErrorCode in BaiduCallbackMessage.
 */
using UnityEngine;
public static class BaiduConfig
{
    
    public static string appid = "1";

    public static string appKey = "1";

    /// <summary>
    /// Format template for GetBaiduLoginResultToServerUrl; slots 0 to 3 take the uin, the
    /// URL-encoded token, the game code and the signature, and serverShowEnum=2 is fixed.
    /// </summary>
    public static string loginMethod = @"loginAndroidbaidu.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
}
/// <summary>
/// The codes come in success/failure pairs; the handlers compare only against the success codes, so
/// any other value is treated as failure.
/// </summary>
public class BaiduErrorCode
{

    public const int BAIDU_SDK_INIT_SUCCESS = 1;
    public const int BAIDU_SDK_INIT_FAILED = 2;
    public const int BAIDU_SDK_LOGIN_SUCCESS = 3;
    public const int BAIDU_SDK_LOGIN_FAILED = 4;
    public const int BAIDU_SDK_PAY_SUCCESS = 5;
    public const int BAIDU_SDK_PAY_FAILED = 6;
    public const int BAIDU_SDK_LOGOUT_SUCCESS = 7;
    public const int BAIDU_SDK_LOGOUT_FAILED = 8;
}

public class BaiduGameSdk : MonoBehaviour
{

    /// <summary>
    /// Fully qualified Java class name used by every call here, so each static method called must
    /// exist on that class with matching parameters.
    /// </summary>
    private const string SDK_JAVA_CLASS = "com.dratavo.fblx.baidu.BaiduGameSdk";
    // 初始化Sdk
    public static void initSDK(string appid, string appKey, int apptype)
    {
        print("call initSDK....");

        // apptype is passed as a Java int.
        callSdkApi("initSDK", appid, appKey, apptype);
    }

    // 登录Sdk
    public static void login(string getUserInfoUrl)
    {
        print("call login....");

        callSdkApi("login", getUserInfoUrl);
    }

    // 登出Sdk
    public static void logout()
    {
        print("call logout....");

        callSdkApi("logout");
    }

    // 获取用户ID
    public static string getUID()
    {
        log("Unity3D getUID calling...");

        // The using block disposes the Java class reference when the call returns, so no reference
        // is held between calls.
        using (AndroidJavaClass sdkClass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return sdkClass.CallStatic<string>("getUID");
        }
    }
    /// <summary>
    /// 获取SessionId
    /// </summary>
    /// <returns></returns>
    public static string getSessionID()
    {
        log("Unity3D getSessionID calling...");

        using (AndroidJavaClass sdkClass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return sdkClass.CallStatic<string>("getSessionID");
        }
    }
    public static string getToken()
    {
        log("Unity3D getToken calling...");

        using (AndroidJavaClass sdkClass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return sdkClass.CallStatic<string>("getToken");
        }
    }


    /// <summary>
    /// 充值
    /// </summary>
    /// <param name="exchangeRate">汇率</param>
    /// <param name="amount">充值面额</param>
    /// <param name="serverId">游戏服Id</param>
    /// <param name="appOrderId">开发商自己生成的订单Id</param>
    /// <param name="productName">商品名称</param>
    /// <param name="productId">商品Id</param>
    /// <param name="appUserId">游戏服用户Id</param>
    /// <param name="appUserName">游戏服用户名</param>
    /// <param name="appName">游戏名称</param>
    /// <param name="notifyUrl">支付回调通知地址(推荐)</param>
    public static void pay(string exchangeRate, string amount, int serverId, string appOrderId, string productName, string productId,
        string appUserId, string appUserName, string appName, string notifyUrl)
    {
        // The argument order must match the Java pay method exactly, because callSdkApi passes the
        // arguments by position; serverId goes as an int and all the others as strings.
        callSdkApi("pay", exchangeRate, amount, serverId, appOrderId, productName, productId, appUserId, appUserName, appName,
            notifyUrl);
    }

   /// <summary>
    /// 调用SDK接口
    /// </summary>
    /// <param name="apiName"></param>
    /// <param name="args"></param>
    private static void callSdkApi(string apiName, params object[] args)
    {
        log("Unity3D " + apiName + " calling...");

        using (AndroidJavaClass sdkClass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            // Unity's CallStatic chooses the Java method by name and by the runtime types of args,
            // mapping int to a Java int and string to java.lang.String.
            sdkClass.CallStatic(apiName, args);
        }
    }

    private static void log(string msg)
    {
        MonoBehaviour.print(msg);
    }
}

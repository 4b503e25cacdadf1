/*
 * Calls static methods on Huawei's Java SDK class through one shared CSharpCallJavaBridge. The
 * bridge is built once when the type is first used, and app and key strings are passed with each
 * init and pay call.
 */
using UnityEngine;


#region 华为
public class HWGameSdk
{
    /// <summary>
    /// 华为SDK java类名
    /// </summary>
    private const string HW_SDK_JAVA_CLASS = "com.dratavo.fblx.huawei.HWGameSDK"; 

    /// <summary>
    /// 创建 CSharpCallJavaBridgeok.bridge 类实例
    /// </summary>
    private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge(HW_SDK_JAVA_CLASS);

    public static int SDKInit()
    {
        Debug.Log ("SDKInit");

        return bridge.CallMethodReturnInt( "SDKInit","YOUR_HUAWEI_APP_ID","YOUR_HUAWEI_PAY_ID","YOUR_HUAWEI_RSA_PRIVATE_KEY_WEB");
    }

    public static void SDKStart() { 
    
        Debug.Log ("SDKStart");

        bridge.CallMethodReturnVoid("SDKStart");
    }

    public static void SDKPay(float price,string productName,string productDesc ,string requestId)
    { 
        Debug.Log("SDKPay");
        // The price is formatted with two decimals using the current culture's separator, e.g. 6 →
        // "6.00".
        bridge.CallMethodReturnVoid("SDKPay",price.ToString("F2"),productName,productDesc, requestId,"YOUR_HUAWEI_PAY_RSA_PRIVATE_KEY");
    }

    public static void SDKSaveUserInfo()
    {
        Debug.Log("SDKSaveUserInfo");

        // Needs role data and a selected game server to be loaded, because these reads run before
        // the bridge call.
        int roleLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        int curServerId = LoginManager.curSlectedGameServer.serverID;
        string curServerName = LoginManager.curSlectedGameServer.serverName;

        bridge.CallMethodReturnVoid("SDKSaveUserInfo",roleLevel,curServerId,curServerName);
    }
}
#endregion

/*
 * A thin Unity-to-Java bridge: each public call names a static method on the SDK's Java class and
 * passes its arguments through unchanged.
 */
using System;
using UnityEngine;

public class BrilaNoPayGameSdk : MonoBehaviour  {
const string SDK_JAVA_CLASS = "com.dratavo.fblx.official.BrilaNoPayGameSdk";

    public static void initSDK()
    {
        print("call initSDK....");
        callSdkApi( "initSDK");
    }

    public static void pay(string appId, string productName,String deviceInfo, String nofityurl,String orderID ,String shopID,String money) {
        callSdkApi( "pay",appId, productName, deviceInfo, nofityurl, orderID, shopID, money);
    }
    private static void callSdkApi(string apiName, params object[] args) {
        log("Unity3D " + apiName + " calling...");
        // A new AndroidJavaClass is created and disposed on each call. It works only on an Android
        // runtime, so callers check the platform first.
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass(SDK_JAVA_CLASS)) {
            cls_UnityPlayer.CallStatic(apiName, args);
        }
    }
    private static void log (string msg)
    {
        print (msg);
    }
}

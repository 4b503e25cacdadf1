/*
 * Passes calls to the Java class in SDK_JAVA_CLASS. Each method opens an AndroidJavaClass handle,
 * calls the static Java method with the same name, and disposes the handle when done. Getters
 * return whatever the Java side returns. Pay sends all ten arguments straight to Java, so any
 * value the caller gives reaches the SDK unchanged.
 */
using UnityEngine;

public class WdjGameSdk : MonoBehaviour
{
	private const string SDK_JAVA_CLASS = "com.dratavo.fblx.wdj.WdjGameSdk";


	public static void initSDK(string appid, string appKey, int apptype, string getUserInfoUrl)
	{
		print("call initSDK....");
		callSdkApi("initSDK", appid, appKey, apptype,
		           getUserInfoUrl);
	}
	
	
	public static void login()
	{
		print("call login....");
		callSdkApi("login");
	}
	

	public static string getUID()
	{
		log("Unity3D getUID calling...");
		using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS)) {
			return jc.CallStatic<string>("getUID");
		}
	}
	

	public static string getSessionID()
	{
		log("Unity3D getSessionID calling...");
		using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS)) {
			return jc.CallStatic<string>("getSessionID");
		}
	}
	

	public static string getToken()
	{
		log("Unity3D getToken calling...");
		using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS)) {
			return jc.CallStatic<string>("getToken");
		}
	}

	

	public static void pay(string exchangeRate, string amount, int serverId,
	                       string appOrderId, string productName, string productId, string appUserId,
	                       string appUserName, string appName, string notifyUrl)
	{
		callSdkApi("pay", exchangeRate, amount, serverId, appOrderId,
		           productName, productId, appUserId, appUserName,
		           appName, notifyUrl);
	}
	

	/// <summary>
	/// The Java static method must match apiName and the argument count; params packs them, e.g.
	/// login passes none.
	/// </summary>
	private static void callSdkApi(string apiName, params object[] args)
	{
		log("Unity3D " + apiName + " calling...");
		using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS)) {			
			jc.CallStatic(apiName, args);
		}
	}
	

	private static void log(string msg)
	{
		print(msg);
	}
}

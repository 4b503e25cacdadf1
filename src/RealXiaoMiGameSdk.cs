/*
 * Static bridge from C# to the static methods of one Java class through Unity's AndroidJavaClass.
 * Void calls go through callSdkApi, which logs the API name and invokes the Java method of the
 * same name with the same arguments, so the argument order and types here must match the Java
 * signatures. The getters call the Java class directly and return its string. Each call creates
 * and disposes a fresh AndroidJavaClass, so no Java reference is kept between calls.
 */
using UnityEngine;

public class RealXiaoMiGameSdk : MonoBehaviour
{
	private const string SDK_JAVA_CLASS = "com.dratavo.fblx.mi.RealXiaoMiGameSdk";

	public static void initSDK(string appid, string appKey, int apptype, string getUserInfoUrl)
	{
		MonoBehaviour.print("call initSDK....");
		callSdkApi("initSDK", new object[]
		{
			appid,
			appKey,
			apptype,
			getUserInfoUrl
		});
	}

	public static void login()
	{
		MonoBehaviour.print("call login....");
		callSdkApi("login", new object[0]);
	}

	public static string getUID()
	{
		log("Unity3D getUID calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.dratavo.fblx.mi.RealXiaoMiGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("getUID", new object[0]);
		}
	}

	public static string getSessionID()
	{
		log("Unity3D getSessionID calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.dratavo.fblx.mi.RealXiaoMiGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("getSessionID", new object[0]);
		}
	}

	public static string getToken()
	{
		log("Unity3D getToken calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.dratavo.fblx.mi.RealXiaoMiGameSdk"))
		{
			return androidJavaClass.CallStatic<string>("getToken", new object[0]);
		}
	}

	public static void pay(string exchangeRate, string amount, int serverId, string appOrderId, string productName, string productId, string appUserId, string appUserName, string appName, string notifyUrl)
	{
		// The ten arguments are passed by position in this order; serverId goes as an int and the
		// rest as strings.
		callSdkApi("pay", new object[]
		{
			exchangeRate,
			amount,
			serverId,
			appOrderId,
			productName,
			productId,
			appUserId,
			appUserName,
			appName,
			notifyUrl
		});
	}

	private static void callSdkApi(string apiName, params object[] args)
	{
		log("Unity3D " + apiName + " calling...");
		using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.dratavo.fblx.mi.RealXiaoMiGameSdk"))
		{
			androidJavaClass.CallStatic(apiName, args);
		}
	}

	private static void log(string msg)
	{
		MonoBehaviour.print(msg);
	}
}

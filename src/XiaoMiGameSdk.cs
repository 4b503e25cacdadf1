/*
 * Calls static methods of a Java class from C# through AndroidJavaClass, logging each call, and
 * every call opens and disposes its own class handle. initSDK and login pass their arguments
 * through callSdkApi, while getUID and getSessionID return a long and a string read directly from
 * Java.
 */
using UnityEngine;

public class XiaoMiGameSdk : MonoBehaviour
{
	private const string SDK_JAVA_CLASS = "com.dratavo.fblx.mi.XMGameSdk";
	public static void initSDK (string appid, string appKey, int apptype)
	{
		Debug.Log("call initSDK....");
		callSdkApi("initSDK",appid, appKey, apptype);
	}
	public static void login ()
	{
		Debug.Log("call login....");
		callSdkApi("login"); 
	}
	public static long getUID ()
	{
		log("Unity3D getUID calling...");
		using (AndroidJavaClass jc = new AndroidJavaClass (SDK_JAVA_CLASS)) {
		long uid = jc.CallStatic<long>("getUID");
		return uid;
		}
	}
	public static string getSessionID ()
	{
		log("Unity3D getSessionID calling...");
		using (AndroidJavaClass jc = new AndroidJavaClass (SDK_JAVA_CLASS)) {
				string sessionid = jc.CallStatic<string>("getSessionID");
				return sessionid;
			}
	}
	/// <summary>
	/// Boxes args into the params array that CallStatic matches against the Java method.
	/// </summary>
	private static void callSdkApi (string apiName,params object[] args)
	{
		log("Unity3D " + apiName + " calling...");
		using (AndroidJavaClass jc = new AndroidJavaClass (SDK_JAVA_CLASS)) {
			jc.CallStatic (apiName,args);
		}
	}
	
	private static void log (string msg)
	{
		Debug.Log(msg);
	}
}

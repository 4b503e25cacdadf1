/*
 * Exposes static methods of an Android Java SDK class to C# through AndroidJavaClass, opening and
 * disposing a fresh class handle on every call. Void operations go through callSdkApi by method
 * name, while the getters call CallStatic<string> directly and return the Java result unchanged.
 * The support queries return strings instead of booleans, so callers compare against "1".
 */
using UnityEngine;

public class ZhangQuGameSdk : MonoBehaviour
{
	private const string SDK_JAVA_CLASS = "com.gallenex.dsdz.zq.ZhangQuGameSdk";
	/// <summary>
	/// getUserInfoUrl is the fourth argument to the Java initSDK; ZhangQuAndroidSDK passes an empty
	/// string.
	/// </summary>
	public static void initSDK (string appid, string appKey, int apptype, string getUserInfoUrl)
	{
		Debug.Log("call initSDK....");
		callSdkApi("initSDK",appid, appKey, apptype, getUserInfoUrl);
	}

	public static void login ()
	{
		Debug.Log("call login....");
		callSdkApi("login"); 
	}

	public static void openUserCenter ()
	{
		Debug.Log("call openUserCenter....");
		callSdkApi("openUserCenter"); 
	}

	public static void openSwitchAccount ()//切换账号调用
	{
		Debug.Log("call openSwitchAccount....");
		callSdkApi("openSwitchAccount"); 
	}
	
	public static void openUserLogout ()
	{
		Debug.Log("call openUserLogout....");
		callSdkApi("openUserLogout"); 
	}

	public static void openCustomerFeedback ()
	{
		Debug.Log("call openCustomerFeedback....");
		callSdkApi("openCustomerFeedback"); 
	}

	/// <summary>
	/// Returns the SDK user id as a string, which ZhangQuAndroidSDK sends to the login server
	/// together with getToken's value.
	/// </summary>
	public static string getUID ()
	{
		log("Unity3D getUID calling...");
		using (AndroidJavaClass jc = new AndroidJavaClass (SDK_JAVA_CLASS)) {
			string uid = jc.CallStatic<string>("getUID");
			return uid;
		}
	}

	public static string getUserName ()
	{
		log("Unity3D getUserName calling...");
		using (AndroidJavaClass jc = new AndroidJavaClass (SDK_JAVA_CLASS)) {
			string username = jc.CallStatic<string>("getUserName");
			return username;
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
	/// The service id becomes part of both the login URL and its signature.
	/// </summary>
	public static string getServiceId ()
	{
		log("Unity3D getServiceId calling...");
		using (AndroidJavaClass jc = new AndroidJavaClass (SDK_JAVA_CLASS)) {
				string serviceId = jc.CallStatic<string>("getServiceId");
				return serviceId;
			}
	}

	public static string getToken ()
	{
		log("Unity3D getToken calling...");
		using (AndroidJavaClass jc = new AndroidJavaClass (SDK_JAVA_CLASS)) {
				string serviceId = jc.CallStatic<string>("getToken");
				return serviceId;
			}
	}

	public static string isOpenUserCenterSupport ()//查询是否支持用户中心   "1"为true,"0"为false
	{
		log("Unity3D isOpenUserCenterSupport calling...");
			using (AndroidJavaClass jc = new AndroidJavaClass (SDK_JAVA_CLASS))
			{
				string s = jc.CallStatic<string>("isOpenUserCenterSupport");
				return s;
			}
	}

	public static string isopenSwitchAccountSupport () //查询是否支持切换账号功能   "1"为true,"0"为false
	{
		log("Unity3D isopenSwitchAccountSupport calling...");
			using (AndroidJavaClass jc = new AndroidJavaClass (SDK_JAVA_CLASS))
			{
				string s = jc.CallStatic<string>("isopenSwitchAccountSupport");
				return s;
			}
	}

	public static string isopenUserLogoutSupport ()//查询是否支持登出功能
	{
		log("Unity3D isopenUserLogoutSupport calling...");
			using (AndroidJavaClass jc = new AndroidJavaClass (SDK_JAVA_CLASS))
			{
				string s = jc.CallStatic<string>("isopenUserLogoutSupport");
				return s;
			}
	}

	/// <summary>
	/// Arguments reach the Java setGameInfo in this order: the int type, then six strings.
	/// </summary>
	public static void setGameInfo(int type, string gameservername, string gameserverid, string rolename, string roleid, string rolelv, string roleviplv)
	{
			callSdkApi("setGameInfo",type, gameservername, gameserverid, rolename, roleid, rolelv, roleviplv);
	}

	public static void logout ()
	{
		Debug.Log("call logout....");
			callSdkApi("logout"); 
	}

	/// <summary>
	/// Parameter order has to match the Java pay method, because CallStatic finds it by name and by
	/// the runtime types of the boxed arguments. exchangeRate and amount go as strings, and
	/// serverId, awardYuanBao and isMonthCard go as ints.
	/// </summary>
	public static void pay (string exchangeRate, string amount, int serverId, string appOrderId, string productName, string productId, 
		string appUserId, string appUserName, string appName, string notifyUrl, int awardYuanBao, int isMonthCard)
	{
			callSdkApi("pay", exchangeRate, amount, serverId, appOrderId, productName, productId, 
				appUserId, appUserName, appName, notifyUrl, awardYuanBao, isMonthCard);
	}

	/// <summary>
	/// Logs first, then calls the named static Java method with the boxed arguments and returns
	/// nothing.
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

/*
 * Static bridge from the game to a Java class of the QuickSDK Android SDK. Each public method
 * names a static Java method and goes through callSdkApi, or through callSdkApiString when a
 * string answer is wanted. Both helpers open an AndroidJavaClass for the class name, call the
 * method and dispose the handle. Several public methods log before the helper logs again.
 */
using UnityEngine;

public class QuickSDKGameSdk : MonoBehaviour
{
	private const string SDK_JAVA_CLASS = "com.gallenex.dsdz.quick.QuickSDKGameSdk";

	public static void openUserCenter ()
	{
		Debug.Log("call openUserCenter....");
		callSdkApi("openUserCenter");
	}

	public static void openCustomerFeedback ()
	{
		Debug.Log("call openCustomerFeedback....");
		callSdkApi("openCustomerFeedback");
	}

	public static void logout ()
	{
		Debug.Log("call logout....");
		callSdkApi("logout");
	}

	/// <summary>
	/// 上传角色信息: isCreateRole is true when the role was just made.
	/// </summary>
	public static void UploadUserInfo (bool isCreateRole)
	{
		// Server fields fall back to empty strings when no server is chosen, but
		// RoleDataCenter.roleInfoData must be set. The Java side receives a bool, then six strings
		// in this order, with roleKey turned into a string by appending an empty one.
		GameServerVO server = LoginManager.GetEffectServerInfo();
		callSdkApi("UploadUserInfo", isCreateRole,
			server != null ? server.serverID.ToString() : string.Empty,
			server != null ? server.serverName : string.Empty,
			RoleDataCenter.roleInfoData.roleInfoBean.name,
			RoleDataCenter.roleInfoData.roleInfoBean.roleKey + string.Empty,
			RoleDataCenter.roleInfoData.roleInfoBean.lv.ToString(),
			RoleDataCenter.roleInfoData.roleInfoBean.vipLv.ToString());
	}

	public static string getServiceId ()
	{
		return callSdkApiString("getServiceId");
	}

	public static string isOpenUserCenterSupport ()//查询是否支持用户中心   "1"为true,"0"为false
	{
		return callSdkApiString("isOpenUserCenterSupport");
	}

	public static string isopenSwitchAccountSupport () //查询是否支持切换账号功能   "1"为true,"0"为false
	{
		return callSdkApiString("isopenSwitchAccountSupport");
	}

	public static string isopenUserLogoutSupport ()//查询是否支持登出功能
	{
		return callSdkApiString("isopenUserLogoutSupport");
	}

	private static string callSdkApiString (string apiName)
	{
		log("Unity3D " + apiName + " calling...");
		// The using block disposes the Java class reference after each call, so no handle is kept
		// between calls.
		using (AndroidJavaClass jc = new AndroidJavaClass (SDK_JAVA_CLASS)) {
			return jc.CallStatic<string>(apiName);
		}
	}

	private static void callSdkApi (string apiName,params object[] args)
	{
		log("Unity3D " + apiName + " calling...");
		using (AndroidJavaClass jc = new AndroidJavaClass (SDK_JAVA_CLASS)) {
			// args reaches Java as an object array, so the Java method must accept the count and
			// types given. Calls with no arguments send an empty array.
			jc.CallStatic (apiName,args);
		}
	}

	private static void log (string msg)
	{
		Debug.Log(msg);
	}
}

/*
 * Bridges Unity to one Java class through static AndroidJavaClass calls. Commands such as init,
 * login, logout, pay and realPay go through callSdkApi, and the getters read session values like
 * uid, token and pf back from Java. The buDan flow combines those values with the current server
 * and role, signs them and sends a request through NetService. GetBuDanResult then acts on the
 * numeric status the server returns: it reports success, calls realPay, or shows a localized
 * notice.
 */
using UnityEngine;
using AssemblyCSharp;

public class TencentGameSdk : MonoBehaviour {
	/// <summary>
	/// Every bridge call opens this class anew inside a using block, so no Java reference is kept
	/// between calls.
	/// </summary>
	private const string SDK_JAVA_CLASS = "com.tencent.tmgp.fblx.TencentGameSdk";
	public static void initSDK(string appid, string appKey, int apptype) {
		print("call initSDK....");
		TencentGameSdk.callSdkApi("initSDK",appid, appKey, apptype);
	}

	public static void login(string type) {
		print("call login....");
		TencentGameSdk.callSdkApi("login", type);
	}

	public static void logout(){
		print("call logout....");
		TencentGameSdk.callSdkApi("logout");
	}
	
	public static string getUID() {
		log("Unity3D getUID calling...");	
		using (AndroidJavaClass androidSDK = new AndroidJavaClass(SDK_JAVA_CLASS)) {
			return androidSDK.CallStatic<string>("getUID");
		}
	}
	
	public static string getSessionID() {
		log("Unity3D getSessionID calling...");	
		using (AndroidJavaClass androidSDK = new AndroidJavaClass(SDK_JAVA_CLASS)) {
			return androidSDK.CallStatic<string>("getSessionID");
		}
	}
	
	public static int getPlatformType() {
		log("Unity3D getPlatformType calling...");	
		using (AndroidJavaClass androidSDK = new AndroidJavaClass(SDK_JAVA_CLASS)) {
			return androidSDK.CallStatic<int>("getPlatformType");
		}
	}
	
	public static string getToken() {
		log("Unity3D getToken calling...");	
		using (AndroidJavaClass androidSDK = new AndroidJavaClass(SDK_JAVA_CLASS)) {
			return androidSDK.CallStatic<string>("getToken");
		}
	}
	
	public static string getOpenkey() {
		log("Unity3D getOpenkey calling...");	
		using (AndroidJavaClass androidSDK = new AndroidJavaClass(SDK_JAVA_CLASS)) {
			return androidSDK.CallStatic<string>("getOpenkey");
		}
	}
	
	public static string getPf() {
		log("Unity3D getPf calling...");	
		using (AndroidJavaClass androidSDK = new AndroidJavaClass(SDK_JAVA_CLASS)) {
			return androidSDK.CallStatic<string>("getPf");
		}
	}
	
	public static string getPfkey() {
		log("Unity3D getPfkey calling...");	
		using (AndroidJavaClass androidSDK = new AndroidJavaClass(SDK_JAVA_CLASS)) {
			return androidSDK.CallStatic<string>("getPfkey");
		}
	}
	
	public static void pay(string exchangeRate, string amount, int rewardYuanBao, string appOrderId, string productName, string productId,
	    string appUserId, string appUserName, string appName, string notifyUrl) {
		TencentGameSdk.callSdkApi("pay", exchangeRate, amount, rewardYuanBao, appOrderId,
		   productName, productId, appUserId, appUserName, appName, notifyUrl);
	}
	
	/// <summary>
	/// The params array goes unchanged to CallStatic, so the Java method is matched by apiName and
	/// the runtime argument types, and a mismatch appears only at run time.
	/// </summary>
	private static void callSdkApi(string apiName, params object[] args) {
		log("Unity3D " + apiName + " calling...");
		using (AndroidJavaClass androidSDK = new AndroidJavaClass(SDK_JAVA_CLASS)) {
			androidSDK.CallStatic(apiName, args);
		}
	}
	
	public static void realPay()
	{
		callSdkApi("realPay");
	}
	
	public static void buDanRequire()
	{
		SendTencenBuDanToServer ();

	}
	
	/// <summary>
	/// The access token and pay token are URL-encoded before they are used in both the signature
	/// and the URL. Uid, pf and pfkey are used raw, so the server must rebuild the digest from the
	/// same forms.
	/// </summary>
	public static string GetBuDanRequireToServerUrl()
	{
		string sdkuid = getUID();
		string sdk_token = getToken();
		string paytokenredis = getOpenkey();
		string pf = getPf();
		string pfkey = getPfkey();
		
		string serverId = LoginManager.GetEffectServerInfo().serverID.ToString();
		string humanId = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString ();
		log (" GetBuDanRequireToServerUrl serverId =" + serverId);
		log (" GetBuDanRequireToServerUrl humanId =" + humanId);
		log (" GetBuDanRequireToServerUrl UId =" + sdkuid);
		log (" GetBuDanRequireToServerUrl accessToken =" + maskSecret(sdk_token));
		log (" GetBuDanRequireToServerUrl payToken =" + maskSecret(paytokenredis));
		log (" GetBuDanRequireToServerUrl pf =" + pf);
		log (" GetBuDanRequireToServerUrl pfKey =" + maskSecret(pfkey));	
		string requireServerUrl = string.Empty;

		requireServerUrl = TencentConfig.buDanUrl;
		string enSdk_token = MUtils.UrlEncode (sdk_token);
		string enPaytokenredis = MUtils.UrlEncode (paytokenredis);
		
		string url = null;
		
		// The order of concatenation is uid, encoded tokens, pf, pfkey, role key, server id, then
		// a fixed suffix. Reordering or changing any part changes the uppercased digest.
		string sig = MUtils.Get16Md5Str (sdkuid + enSdk_token + enPaytokenredis + pf + pfkey + humanId + serverId + "BUDAN_KEY_CODE_PLACEHOLDER").ToUpper();
		
		// The combined format string must hold placeholders {0} to {8}, filled in order with uid,
		// the two encoded tokens, pf, pfkey, role key, server id, the constant "1" and the
		// signature.
		url = string.Format(DownloadManager.loginServerInfo + requireServerUrl, 
		                    sdkuid, enSdk_token, enPaytokenredis, pf, pfkey, humanId, serverId, "1", sig);

		return url;
	}
	
	public static void SendTencenBuDanToServer()
	{
		string url = GetBuDanRequireToServerUrl ();
		
		if (string.IsNullOrEmpty (url)) 
		{
			Debug.LogError("SendTencenBuDanToServer Url = null ");
			return;
		}
		log ("SendTencenBuDanToServer Url requested");
		// GetBuDanResult is given as the callback for the response string.
		NetService.instance.StartNewCoroutine(url, GetBuDanResult, false);
	}
	
	public static void GetBuDanResult (string str) {
		Debug.Log ("GetBuDanResult resultStr = " + str);;
		// Only the first '&'-separated field is read, parsed as an int and cast to EmErrorNotice.
		// If that field is not an integer, int.Parse throws. A code that matches no case falls to
		// default and does nothing.
		string[] responseFields = str.Split('&');
		
		EmErrorNotice resultStatus = (EmErrorNotice)(int.Parse (responseFields [0]));
		
		switch(resultStatus)
		{
		case EmErrorNotice.CHARGEQQ_SUCC:
		{
			//充值成功  
			RechargeManager.GetInstance().OnBuySuccess("success");
			log("CHARGEQQ_SUCC");
		}
			break;
		case EmErrorNotice.CHARGEQQ_PREV_SUCC:
		{
			log("CHARGEQQ_PREV_SUCC TencentGameSdk.realPay()");
			// This status makes the Java side run realPay instead of reporting success to
			// RechargeManager.
			TencentGameSdk.realPay();
		}
			break;
		case EmErrorNotice.CHARGEQQ_FAIL:
		{		
			// The enum member's name is used as the localization key for the notice, and the
			// validation codes below share this handling.
			MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)(int.Parse(responseFields[0]))).ToString()), null, string.Empty, string.Empty, string.Empty, string.Empty);
		}
			break;
		case EmErrorNotice.CHARGEQQ_SDKUIN_CANNOT_NULL: //  sdk openID不能为空
		case EmErrorNotice.CHARGEQQ_SDKTOKEN_CANNOT_NULL:// sdk token不能为空"
		case EmErrorNotice.CHARGEQQ_PAYTOKEN_CANNOT_NULL: //  sdk pay opentoken不能为空"
		case EmErrorNotice.CHARGEQQ_PAYPF_CANNOT_NULL: // sdk pay pf不能为空"
		case EmErrorNotice.CHARGEQQ_PF_CANNOT_NULL: // sdk pf不能为空"
		case EmErrorNotice.CHARGEQQ_PFKEY_CANNOT_NULL: // sdk pfkey不能为空"
		case EmErrorNotice.CHARGEQQ_ORDERID_CANNOT_NULL: // chargeorderid不能为空"
		case EmErrorNotice.CHARGEQQ_SEQUENCE_CANNOT_NULL: // sequence不能为空"
		case EmErrorNotice.CHARGEQQ_GAMECODE_CANNOT_NULL: // gameCode不能为空"
		case EmErrorNotice.CHARGEQQ_SAFEMD5_CANNOT_NULL: // safemd5不能为空"
		case EmErrorNotice.CHARGEQQ_SAFEMD5_ERROE:
		case EmErrorNotice.CHARGEQQ_CHARGEORDERBEAN_ISNULL: // charge order bean not claim 
		case EmErrorNotice.CHARGEQQ_QUERYBALANCE_FAIL:
		{
			MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)(int.Parse(responseFields[0]))).ToString()), null, string.Empty, string.Empty, string.Empty, string.Empty);
		}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Logs show only whether a token was present, never its content.
	/// </summary>
	private static string maskSecret(string value)
	{
		return string.IsNullOrEmpty(value) ? "<empty>" : "***";
	}
	
	private static  void log(string msg){
		print(msg);
	}
}

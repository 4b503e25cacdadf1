/*
 * Passes calls to the Java class named in SDK_JAVA_CLASS through AndroidJavaClass. Each call opens
 * a class handle, calls a static method by name and disposes the handle. Pay takes a detour: it
 * stores the order in static fields and asks the game server for billing data over HTTP. Only when
 * the reply reports success does the Java pay run with the stored order. Because the order lives
 * in shared static fields, a second pay before the reply overwrites the first.
 */
using System;
using UnityEngine;

public class VivoGameSdk : MonoBehaviour
{
	
	private const string SDK_JAVA_CLASS = "com.dratavo.fblx.vivo.VivoGameSdk";

	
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

	
	/// <summary>
	/// These fields hold the pending order between pay and the server reply. The amount stays in
	/// the caller's whole units.
	/// </summary>
	static string gameOrderId = string.Empty;
	static string gameAmount = string.Empty;
	public static void pay(string exchangeRate, string amount, int serverId,
	                       string appOrderId, string productName, string productId, string appUserId,
	                       string appUserName, string appName, string notifyUrl)
	{
		gameOrderId = appOrderId;
		gameAmount = amount;
		//金额单位是分
		int totalfen = int.Parse(gameAmount);
		SendQueryPlatformOrderIdToGameServer(gameOrderId, totalfen * 100 +string.Empty);
	}
	#region push通过自己的服务器获取计费点
	/// <summary>
	/// 获取计费点
	/// </summary>
	/// <returns>The platform order identifier.</returns>
	/// <param name="orderId">service order identifier.</param>
	/// <param name="orderAmount">Order amount 分</param>
	public static string GetPlatformOrderId(string orderId, string orderAmount)
	{
		string pushMethod = string.Empty;
		pushMethod = VivoConfig.pushMethod;
		string getLoginResultUrl = null;
		
		// The signature is the upper-cased MD5 output of order id + fen amount + salt, e.g. with
		// "600", so the server must receive the same strings to match.
		string encryptionStr = MUtils.Get16Md5Str(orderId + orderAmount + "YOUR_SIGN_SALT").ToUpper();

		// Placeholders are filled with the order id, the amount in fen, game code "1" and the
		// signature. The order id is not URL-encoded.
		getLoginResultUrl = string.Format(DownloadManager.loginServerInfo + pushMethod,
		                                 orderId, orderAmount, "1", encryptionStr);
		return getLoginResultUrl;
	}

	public static void SendQueryPlatformOrderIdToGameServer(string orderId, string orderAmount)
	{
		string getLoginResultUrl = GetPlatformOrderId(orderId, orderAmount);
		if (string.IsNullOrEmpty(getLoginResultUrl))
		{
			Debug.LogError("SendQueryPlatformOrderIdToGameServer Url = null ");
			return;
		}
						
		log("SendQueryPlatformOrderIdToGameServer Url:" + getLoginResultUrl);
		
		NetService.instance.StartNewCoroutine(getLoginResultUrl, GetQueryPlatformOrderIdResult, false);
	}

	public static void GetQueryPlatformOrderIdResult(string str)
	{
		ForceInputPanel.ShowForceInputPanel (false, null, false, 0f);
		Debug.Log("GetQueryPlatformOrderIdResult resultStr = " +str);
		// The reply is split on '&'. Part 0 is the status number; on success, parts 1 and 2 go to
		// the Java pay, so a successful reply needs at least three parts.
		string [] bbb = str.Split(new char[] {'&'});

		// Statuses other than the two handled below only lead to the panel call above.
		EmErrorNotice pushErrorStatus = (EmErrorNotice)(int.Parse (bbb [0]));
		switch (pushErrorStatus)
		{
		case EmErrorNotice.PUSHVIVO_SUCC:
			log("PUSHVIVO_SUCC callSdkApi");
			// The Java pay gets the stored whole-unit amount, not the fen value, plus the stored
			// order id and server fields 1 and 2.
			callSdkApi("pay", string.Empty, gameAmount, 1, gameOrderId, bbb[1], bbb[2], string.Empty, string.Empty,
			           string.Empty, string.Empty);
			break;
		case EmErrorNotice.PUSHVIVO_FAIL:
			// The notice text is looked up by the status's enum name.
			MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)(int.Parse(bbb[0]))).ToString()));
			break;
		}
	}
	#endregion
	
	/// <summary>
	/// Call api that in VivoGameSdk.java
	/// </summary>
	/// <param name='apiName'>Api name.</param>
	/// <param name='args'>Arguments.</param>
	private static void callSdkApi(string apiName, params object[] args)
	{
		// apiName and the packed arguments must match a static Java method, e.g. login passes none
		// and pay passes ten.
		log("Unity3D " + apiName + " calling...");
		using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS)) {			
			jc.CallStatic(apiName, args);
		}
	}

	/// <summary>
	/// log the msg
	/// </summary>
	/// <param name='msg'>
	/// Message.
	/// </param>
    private static void log(string msg)
	{
		print(msg);
	}
}

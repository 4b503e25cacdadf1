/*
 * Receives login, server-selection, payment and account results from the native SDK and turns them
 * into game state and server requests. Android sends every event as one JSON string to
 * OnEFunFunGameSdkCallback, which reads callbackType and code and dispatches to a handler. iOS
 * calls one public method per event with '#'-separated text instead. Successful logins end in
 * SendEfunfunLoginResultToServer, which builds a signed query URL and starts a request whose reply
 * goes to LoginManager. Server selection splits "host:port" into the serverId, serverName, address
 * and serverPort fields, builds efunfunGameSeverVo, then fires selectGameServerCallback.
 */
using System;

using UnityEngine;
using Assets.Scripts.Utils;
using LitJson;

public class EFUNFUNCallback : MonoBehaviour
{
    /// <summary>
    /// These values are compared case-sensitively with the callbackType sent by the Android side.
    /// They must match exactly, including the mixed-case "LoginGameServer".
    /// </summary>
    private const string CALLBACK_LOGIN = "login";
    
    private const string SWITCH_ACCOUNT = "switchaccount";

    private const string CALLBACK_PAY = "pay";

    private const string CALLBACK_BIND = "bind";

    private const string CALLBACK_SELECT_GAME_SERVER = "select_game_server";

    private const string CALLBACK_LOGINGAMESERVER = "LoginGameServer";

    /// <summary>
    /// Shared by all instances. It is set from the login state, where "1" means a guest account,
    /// and cleared after an iOS visitor bind succeeds.
    /// </summary>
    private static bool _isYk = false;
    
	/// <summary>
	/// Assigned in Awake, so it refers to whichever component woke last and is null before any has.
	/// </summary>
	public static EFUNFUNCallback instance;
	
	public string userId = string.Empty;
	
	public string serverId;

	public string serverName;
	
	public string address;
	
	public string serverPort;
	
	/// <summary>
	/// Stays null until a server is selected. It is reset to null on an empty host or a malformed
	/// iOS message. An address without exactly one colon leaves it unchanged.
	/// </summary>
	public GameServerVO efunfunGameSeverVo = null;

    /// <summary>
    /// Invoked after every accepted selection, including the case where efunfunGameSeverVo was just
    /// set to null.
    /// </summary>
    public VoidDelegate selectGameServerCallback = null;

    public static bool isYk
    {
        get
        {
            return _isYk;
        }
        set
        {
            _isYk = value;
        }
    }
	
	void Awake()
    {
		instance = this;
    }

	public void OnEFunFunGameSdkCallback(string jsonstr)
    {
        //强制输出日志, 避免丢失，同时配合服务器端日志查问题
        Debug.Log("OnEFunFunGameSdkCallback - OnEFunFunGameSdkCallback message received");

		// Nothing here catches exceptions. Malformed JSON, or a callbackType or code of another
		// JSON type, throws before any handler runs.
		JsonData dataMain = JsonMapper.ToObject(jsonstr);
		string callbackType = (string)dataMain["callbackType"];
		// The meaning of code depends on the type. Login, switch, pay and select treat 1 as
		// success, but LoginGameServer treats 0 as success.
		int code = (int)dataMain["code"];
		
		switch (callbackType)
		{
			case CALLBACK_LOGIN:
				OnLoginResult(code, dataMain);
                break;

            case CALLBACK_LOGINGAMESERVER:
                OnLoginGameServerResult(code, dataMain);
                break;
                
			case SWITCH_ACCOUNT:
				OnSwitchAccountResult(code, dataMain);
				break;
				
			case CALLBACK_PAY:
				OnPayResult(code, dataMain);
				break;

            case CALLBACK_BIND:
                break;

			case CALLBACK_SELECT_GAME_SERVER:
				onSelectGameServer(code, dataMain);
				break;
				
			// Unknown callback types are ignored without logging.
			default:
				break;
		}	
	}
	
    
    /// <summary>
    /// Format slots are {0} sdkUin, {1} the URL-encoded token, {2} the game code and {3} the
    /// digest. GetEfunfunLoginResultToServerUrl appends this to DownloadManager.loginServerInfo.
    /// </summary>
    private static string loginMethod = "loginAllEFunTL.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
	
	/// <summary>
	/// 选择区服的结果
	/// </summary>
	/// <param name="code"></param>
	/// <param name="jsonData"></param>
	private void onSelectGameServer(int code, JsonData jsonData)
	{
		// Any other code leaves every field and the callback untouched.
		if (code == 1)
		{
			serverId = (string)jsonData["data"]["serverId"];
			serverName = (string)jsonData["data"]["serverName"];
			string qOneAddress = (string)jsonData["data"]["address"];

			// The address must be "host:port". For example, "host:8080" gives address "host" and
			// serverPort "8080".
			string[] addressQOne = qOneAddress.Split(':');
			// No colon, or more than one (as in "host:1:2"), stops here. serverId and serverName
			// are already updated, but efunfunGameSeverVo keeps its old value and the callback
			// does not fire.
			if (addressQOne.Length != 2)
			{
				Debug.LogError("efunfun sever address error : "+qOneAddress);
				return;
			}

            address = addressQOne[0];
            serverPort = addressQOne[1];

            Debug.Log("serverId " + serverId);
            Debug.Log("serverName " + serverName);
            Debug.Log("address " + address);
            Debug.Log("serverPort " + serverPort);
					
			// An empty host, as in ":8080", produces a null server object, yet
			// selectGameServerCallback still runs.
			if (!string.IsNullOrEmpty(address))
			{
				efunfunGameSeverVo = new GameServerVO();
				efunfunGameSeverVo.port = serverPort;
				efunfunGameSeverVo.url = @"http://" + address;
				int tmpServerId = 0;
				// A non-numeric serverId leaves tmpServerId at 0, so it can only match a listed
				// server whose id is 0.
				int.TryParse(serverId, out tmpServerId);
				efunfunGameSeverVo.serverID = tmpServerId;
				efunfunGameSeverVo.serverName = serverName;
	            bool isHttps = false;
	            // With no server list, or no matching id, the URL stays on http.
	            if (LoginManager.gameServersDataAll != null && LoginManager.gameServersDataAll.Count > 0)
	            {
	                foreach(GameServerVO server in LoginManager.gameServersDataAll) 
	                {
	                    // The selected server id is matched against each known server's id;
	                    // when several match, the last one decides the scheme.
	                    if(server.serverID == tmpServerId) 
	                    {
	                        isHttps = (server.isHttps > 0);
	                    }
	                }
	            }
	            
	            if (isHttps)
	            {
	            	// Only the scheme changes. The port stays in the separate port field.
	            	efunfunGameSeverVo.url = @"https://" + address;
	            }
			}
			else
			{
				efunfunGameSeverVo = null;
			}
			
			if (selectGameServerCallback != null)
			{
				selectGameServerCallback();
			}
		}
	}
	
	/// <summary>
	/// 登录的结果
	/// </summary>
	private void OnLoginResult(int code, JsonData jsonData)
	{
		// Only code 1 proceeds. Any state value other than "1" clears the guest flag.
		if (code == 1)
		{
			userId = (string)jsonData["data"]["userId"];
			string token = (string)jsonData["data"]["token"];
			string state = (string)jsonData["data"]["state"];
			isYk = (state == "1");//1.游客
			
			SendEfunfunLoginResultToServer(userId, token);		
		}
	}
	
	private void OnLoginGameServerResult(int code, JsonData jsonData)
	{
		// Success here is code 0, unlike the other handlers. On success, login continues by
		// downloading server addresses, with GetResourchBanchVersion as the continuation.
		if (code == 0)
		{
			Debug.Log("login gameserver account succes");
			
			DownloadManager.instance.DownloadServersAdress(new RequestServerCallBack(DownloadManager.instance.GetResourchBanchVersion));
		}
		else
		{
			Debug.Log("login gameserver account fail");
            MUtils.ShowNotice(StormLocalization.Get("Login_efunfun_Gameserver_fail"), null, string.Empty, string.Empty, string.Empty, string.Empty);
		}
	}

    /// <summary>
    /// 切换账号的结果
    /// </summary>
    private void OnSwitchAccountResult(int code, JsonData jsonData)
    {
        // Only logged. No state changes for either outcome.
        if (code == 1)
        {
            Debug.Log("switch account succes");
        }
        else
        {
            Debug.Log("switch account failed");
        }
    }
    /// <summary>
    /// 支付结果
    /// </summary>
    private void OnPayResult(int code, JsonData jsonData)
    {
        if (code == 1)
        {
			Debug.Log("pay result ");

			// The input-panel call runs before AddOrder. Non-success codes skip both.
			ForceInputPanel.ShowForceInputPanel(false, null, false, 0.0f);
			
			//发送充值订单
			RechargeManager.GetInstance().AddOrder();
        }
    }
    private void OnBindResult(int code, JsonData jsonData)
    {
        if (code == 1)
        {
            Debug.Log("bind result");
            string userId = (string)jsonData["data"]["userId"];
            string token = (string)jsonData["data"]["token"];
            string state = (string)jsonData["data"]["state"];
            EFUNFUNCallback.isYk = (state == "1");//1.游客
        }
    }

    /// <summary>
    /// 效法loginAndroidEFunFun.py返回的登录校验校验路径
    /// </summary>
    /// <returns></returns>
    public static string GetEfunfunLoginResultToServerUrl(string sdkUin, string sdkToken)
    {
        string retUrl = null;                            //           	    1初始化       2登陆    3查询服务器列表 

        // The digest covers sdkUin + sdkToken + a fixed salt using the raw token, even though the
        // URL carries the encoded one. The result is upper-cased.
        string safeMd5 = MUtils.Get16Md5Str(sdkUin + sdkToken + "LOGIN_SALT_PLACEHOLDER").ToUpper();
        
        // The token is encoded so characters reserved in a query string don't break the URL.
        string encodeAckes = MUtils.UrlEncode(sdkToken);
        // The game code is always "1".
        retUrl = string.Format(DownloadManager.loginServerInfo + loginMethod, sdkUin, encodeAckes, "1"  , safeMd5);

        return retUrl;
    }
    
    /// <summary>
    /// 效法WXSDKManager进行处理
    /// </summary>
    public static void SendEfunfunLoginResultToServer(string sdkUin, string sdkToken)
    {
	    string loginAuthReturnUrl = GetEfunfunLoginResultToServerUrl(sdkUin, sdkToken);
	    if (string.IsNullOrEmpty(loginAuthReturnUrl))
	    {
	        Debug.LogError("SendEfunfunLoginResultToServer Url = null ");
	        return;
	    }
	    
    		//1 获取和服务器链接时最后访问登录数据
    		LoginManager.SetLoginInfo(false, string.Empty, string.Empty, string.Empty);
		
    		Debug.Log("SendEfunfunLoginResultToServer");
		// Starts the request as a coroutine and returns at once. The server's answer is handled by
		// LoginManager's GetLoginResult.
		NetService.instance.StartNewCoroutine(loginAuthReturnUrl, new RequestServerCallBack(LoginManager.GetInstance().GetLoginResult), false);
    }
    
    
    //******************************** EFUNFUN ios 回调*********************************//
    #region efunfun ios

     /// <summary>
    /// ios 登录失败
    /// </summary>
    /// <param name="msg"></param>
    public void OnEfunfunIosLoginFailed(string msg)
    {
        Debug.Log("OnEfunfunIosLoginFailed");
    } 

    /// <summary>
    /// ios选择了服务器
    /// </summary>
    /// <param name="msg"></param>
    public void OnEfunfunIosSelectGameServer(string msg)
    {
        // The expected message is "serverId#serverName#host:port#port". For "7#S7#host:8080#9000",
        // the split of the third part overwrites serverPort with "8080", so the fourth part only
        // survives if that split fails.
        string[] msgArr = msg.Split('#');
		// Any count other than four clears efunfunGameSeverVo without firing the callback.
		if (msgArr.Length == 4)
		{
			serverId = msgArr[0];
			serverName = msgArr[1];
			address = msgArr[2];
			serverPort = msgArr[3];

			string qOneAddress = msgArr[2];

			string[] addressQOne = qOneAddress.Split(':');
			if (addressQOne.Length != 2)
			{
				Debug.LogError("efunfun sever address error : "+qOneAddress);
				return;
			}

            address = addressQOne[0];
            serverPort = addressQOne[1];
					
			// From here on, this follows onSelectGameServer exactly.
			if (!string.IsNullOrEmpty(address))
			{
				efunfunGameSeverVo = new GameServerVO();
				efunfunGameSeverVo.port = serverPort;
				efunfunGameSeverVo.url = @"http://" + address;
				int tmpServerId = 0;
				int.TryParse(serverId, out tmpServerId);
				efunfunGameSeverVo.serverID = tmpServerId;
				efunfunGameSeverVo.serverName = serverName;
	            bool isHttps = false;
	            if (LoginManager.gameServersDataAll != null && LoginManager.gameServersDataAll.Count > 0)
	            {
	                foreach(GameServerVO server in LoginManager.gameServersDataAll) 
	                {
	                    if(server.serverID == tmpServerId) 
	                    {
	                        isHttps = (server.isHttps > 0);
	                    }
	                }
	            }
	            

	            if (isHttps)
	            {
	            	efunfunGameSeverVo.url = @"https://" + address;
	            }
			}
			else
			{
				efunfunGameSeverVo = null;
			}
			
			if (selectGameServerCallback != null)
			{
				selectGameServerCallback();
			}
		}
		else
		{
			efunfunGameSeverVo = null;
		}
    }
    /// <summary>
    /// ios 游戏登录成功
    /// </summary>
    /// <param name="msg"></param>
    public void OnEfunfunIosLoginSuccess(string msg)
    {
        // Expects "userId#token". A token containing '#' changes the count, and the message is
        // then ignored. The guest flag is not updated on this path.
        string[] msgArr = msg.Split('#');
        if (msgArr.Length == 2)              //userid ,token,
        {
            userId = msgArr[0];
            string token = msgArr[1];
            SendEfunfunLoginResultToServer(userId, token);
        }
    } 

    /// <summary>
    /// ios 通知用户可能存在同一时间在不同客户端登录的情况，开发者需要执行重新登录游戏的操作
    /// </summary>
    /// <param name="msg"></param>
    public void OnEfunfunIosDetectUserInfoFailed(string msg)
    {
        Debug.Log("OnEfunfunIosDetectUserInfoFailed");
        // Shows the same localized notice as a failed game-server login.
        MUtils.ShowNotice(StormLocalization.Get("Login_efunfun_Gameserver_fail"), null, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    /// <summary>
    ///  登录过程中通知链接用户成功
    /// </summary>
    /// <param name="msg"></param>
    public void OnEfunfunIosDetectUserInfoSuccess(string msg)
    {
        Debug.Log("OnEfunfunIosDetectUserInfoSuccess");
        // Continues exactly as the Android LoginGameServer success path does.
        DownloadManager.instance.DownloadServersAdress(new RequestServerCallBack(DownloadManager.instance.GetResourchBanchVersion));
    }

    /// <summary>
    /// 游客绑定成功
    /// </summary>
    /// <param name="msg"></param>
    public void OnEfunfunIosVisitorBindSuccess(string msg)
    {
        Debug.Log("OnEfunfunIosVisitorBindSuccess");
        // Cleared because the guest account is now bound.
        isYk = false;
    }
    /// <summary>
    /// 游客绑定失败
    /// </summary>
    /// <param name="msg"></param>
    public void OnEfunfunIosVisitorBindFailed(string msg)
    {
        Debug.Log("OnEfunfunIosVisitorBindFailed");
    }


    /// <summary>
    /// ios 单击了充值
    /// </summary>
    /// <param name="msg"></param>
    public void OnEfunfunIosChargeClickBack(string msg)
    {
        Debug.Log("OnEfunfunIosChargeClickBack");
		
		ForceInputPanel.ShowForceInputPanel(false, null, false, 0.0f);
    }
    /// <summary>
    /// ios充值成功
    /// </summary>
    /// <param name="msg"></param>
    public void OnEfunfunIosChargeSuccess(string msg)
    {
        Debug.Log("OnEfunfunIosChargeSuccess");
		
		ForceInputPanel.ShowForceInputPanel(false, null, false, 0.0f);
		
		// Closes the input panel before registering the order, matching the Android pay path.
		RechargeManager.GetInstance().AddOrder();
    }

    /// <summary>
    /// ios 单击会员成功
    /// </summary>
    /// <param name="msg"></param>
    public void OnEfunfunIosChargeClickVip(string msg)
    {
        Debug.Log("OnEfunfunIosChargeClickVip");
		
		ForceInputPanel.ShowForceInputPanel(false, null, false, 0.0f);
    }


    /// <summary>
    /// ios FB分享成功
    /// </summary>
    /// <param name="msg"></param>
    public void OnEfunfunIosFBShareSuccess(string msg)
    {
        Debug.Log("OnEfunfunIosFBShareSuccess");
        // Share already invokes and clears the stored callback right after starting the share, so
        // when this arrives the callback is normally null and nothing runs.
        EFUNFUNGameSDK.SendMessageSuccesCallback();
		
    }

    /// <summary>
    /// ios FB分享失败
    /// </summary>
    /// <param name="msg"></param>
    public void OnEfunfunIosFBShareFailed(string msg)
    {
        Debug.Log("OnEfunfunIosFBShareFailed");
    }

    #endregion
}

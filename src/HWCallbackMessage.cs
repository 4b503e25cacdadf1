/*
 * Handles JSON callbacks from a native payment and login SDK, dispatching on callbackType to init,
 * pay and change_user handlers. A successful init stores the access token as the current
 * platform's sessionStr, clears UIN, and sends a signed login URL to the server. A successful pay
 * reports success to RechargeManager, and change_user returns the game to the login screen.
 */
using System;

using UnityEngine;
using Assets.Scripts.Utils;
using LitJson;

public class HWCallbackMessage : MonoBehaviour
{
    private const string CALLBACK_INIT = "init";
    private const string CALLBACK_PAY = "pay";
    private const string CALLBACK_CHANGE_USER = "change_user";

	public void OnHWGameSdkCallback(string jsonstr)
    {
        //强制输出日志, 避免丢失，同时配合服务器端日志查问题
        Debug.Log("HWCallbackMessage - OnHWGameSdkCallback message received");

		// Malformed JSON, or a non-string callbackType or non-integer code, throws here before
		// dispatch.
		JsonData dataMain = JsonMapper.ToObject(jsonstr);
		string callbackType = (string)dataMain["callbackType"];
		int code = (int)dataMain["code"];
		
		switch (callbackType)
		{
			case CALLBACK_INIT:
				OnInitResult(code, dataMain);
                break;
				
			case CALLBACK_PAY:
				OnPayResult(code, dataMain);
				break;
				
            case CALLBACK_CHANGE_USER:
                OnChangeUserResult(code, dataMain);
                break;

			default:
				break;
		}		
	}
	
    /// <summary>
    /// 登录游戏的结果
    /// </summary>
    private void OnInitResult(int code, JsonData jsonData)
    {
		// For any code other than 1, only the input-panel call runs and no login request is sent.
		if (code == 1)
        {
            string accessToken = (string)jsonData["data"]["accesstoken"];
            BasePlatform iccPlatform = PlatformManager.GetInstance().GetCurrentPlatformController();
            // With no current platform controller, the token is dropped without a log.
            if (iccPlatform != null)
            {
                iccPlatform.sessionStr = accessToken;
                // UIN is cleared because this login URL carries only the token.
                iccPlatform.UIN = string.Empty;
				
				SendHWLoginResultToServer(iccPlatform.sessionStr);
            }
        }
		else
		{
			ForceInputPanel.ShowForceInputPanel (false, null, false, 0.0f);
		}
    }

    /// <summary>
    /// 支付的结果
    /// </summary>
    private void OnPayResult(int code, JsonData jsonData)
    {
		// This runs for every code. OnBuySuccess is reached only for code 1.
		ForceInputPanel.ShowForceInputPanel (false, null, false, 0.0f);
		if (code == 1)
        {
			RechargeManager.GetInstance().OnBuySuccess("success");
        }
    }
	
	/// <summary>
	/// 切换账户
	/// </summary>
	/// <param name="code"></param>
	/// <param name="jsonData"></param>
	private void OnChangeUserResult(int code, JsonData jsonData)
	{
		Debug.Log("OnChangeUserResult");
		// Other codes leave the session as it is.
		if(code == 1)
		{
			Main.ReturnTOLogin(true, true);
		}
	}
	/// <summary>
    /// 效法loginAndroidUC.py返回的登录校验校验路径
    /// </summary>
    /// <returns></returns>
    public static string GetHWLoginResultToServerUrl(string sdkToken)
    {
        string retUrl = null;                            //           	    1初始化       2登陆    3查询服务器列表 

        // Unlike the EFUNFUN URL, the digest covers only the token plus the fixed salt, with no
        // user id. It is upper-cased.
        string safeMd5 = MUtils.Get16Md5Str(sdkToken  + "LOGIN_SALT_PLACEHOLDER").ToUpper();
        
        string encodeAckes = MUtils.UrlEncode(sdkToken);
        // Slots are filled in the order encoded token, game code "1", digest, matching
        // HWContant.loginMethod.
        retUrl = string.Format(DownloadManager.loginServerInfo + HWContant.loginMethod, encodeAckes, "1"  , safeMd5);

        return retUrl;
    }

    /// <summary>
    /// 效法WXSDKManager进行处理
    /// </summary>
    public void SendHWLoginResultToServer(string sdkToken)
    {
		string loginAuthReturnUrl = GetHWLoginResultToServerUrl(sdkToken);
        if (string.IsNullOrEmpty(loginAuthReturnUrl))
        {
            Debug.LogError("SendUCLoginResultToServer Url = null ");
            return;
        }
        
        //1 获取和服务器链接时最后访问登录数据
        LoginManager.SetLoginInfo(false, string.Empty, string.Empty, string.Empty);
		
        Debug.Log("SendUCLoginResultToServer");
		// Returns as soon as the coroutine starts. GetLoginResult receives the server's reply.
		NetService.instance.StartNewCoroutine(loginAuthReturnUrl, new RequestServerCallBack(LoginManager.GetInstance().GetLoginResult), false);
    }
}

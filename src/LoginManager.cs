using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;
using FengBao.DB;

public class LoginManager : MonoBehaviour {

    public static string[] imageStatus =new string[2] {
		"BQ_WEIHU",
		"BQ_NEW",
	};

	public static string[] imageTag =new string[3] {
		"",
		"BQ_newsevers",
		"bq_huobao",
	};

    public static List<GameServerVO> gameServersDataAll;

    public static GameServerVO lastLoginGameServer;

    public static GameServerVO curSlectedGameServer;

    public static List<GameServerEverLogedVO> everLoginedServerList;

    [HideInInspector]
    public string userID;

    [HideInInspector]
    public string userCode;

    private LinkedList<string> currentServerList = null;

    #region 玩家账号，服务器匹配数据
    private static LoginManager instance;

    public static bool isYKLogin = false;
    public static string loginAccount =string.Empty;
    public static string loginPassword =string.Empty;
    public static string ykloginIDFA =string.Empty;

    //玩家历史登录账号
    public static List<string> everLoginAccountLst =new List<string>();

#endregion


    public static SafeInt uniqueId =(SafeInt)0;

    public static bool everOpendBindAccountPanel = false;
    public static bool isBindAccountIng = false;

    public static bool IsShowUserAgreenment
    {
        get
        {
            isShowUserAgreenment = PlayerPrefs.GetInt("IsShowUserAgreenment")==0 ;
            return false;
        }
        set
        {
            isShowUserAgreenment = value;
            PlayerPrefs.SetInt("IsShowUserAgreenment", isShowUserAgreenment? 0:1);
        }
    }

    public static bool IsShowProtectNotice
    {
        get
        {
            isShowProtectNotice = PlayerPrefs.GetInt("IsShowProtectNotice") == 1;
            return isShowProtectNotice;
        }
        set
        {
            isShowProtectNotice = value;
            PlayerPrefs.SetInt("IsShowProtectNotice", isShowProtectNotice ? 1 : 0);
        }
    }

    private static bool isShowUserAgreenment = true;

    private static bool isShowProtectNotice = true;

    public static LoginState curLoginState = LoginState.LS_NONE;

    private static LoginState preLoginState = LoginState.LS_NONE;

    public static LoginManager GetInstance()
    {
        return instance;
    }

    private void Awake()
    {
        instance = this;
        if (Main.CheckDevicesSupport())
        {
            GetPlayerPrefs();
        }

    }

    public static void AccountLogin()
    {
        float autoCloseTime = 0;

        if (Main.platformType == 24)
        {
            autoCloseTime = 3;
        }

        BasePlatform curPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (curPlatformController != null && Main.platformType != (int)FBLX_PlatformType.CHINAMOBILE && Main.platformType != (int)FBLX_PlatformType.EFUN)
        {
            ForceInputPanel.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"), false, autoCloseTime);
            curPlatformController.pxPlatformLogin();
        }
        else
        {
            GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
        }
    }

    public static void YKLogin()
    {
        if (IsShowProtectNotice)
        {
            GetInstance().SetLoginState(LoginState.LS_USER_NOTICE);
        }
        else
        {
            GetInstance().LoginCenterLoginServer();
        }
    }

    public static void SetLoginInfo(bool isYK,string account = "",string password = "",string loginIDFA = "")
    {
        isYKLogin = isYK;
        loginAccount = account;
        loginPassword = password;

        ykloginIDFA = loginIDFA;
    }

    public static void SavePlayerPrefs()
    {
        PlayerPrefs.SetInt("FBLX_IsYKLogin", isYKLogin ? 1 : 0);
        PlayerPrefs.SetString("FBLX_LoginAccount", loginAccount);
        PlayerPrefs.SetString("FBLX_LoginPassword", loginPassword);
        PlayerPrefs.SetString("FBLX_LoginykloginIDFA", ykloginIDFA);

        SaveEverLoginAccountColPrefs();

    }

    public static void SaveEverLoginAccountColPrefs()
    {
        string everLoginAccountColAfterChange = string.Empty;
        foreach (string account in everLoginAccountLst)
        {
            everLoginAccountColAfterChange += account + "|";
        }

        PlayerPrefs.SetString("FBLX_EverLoginAccount", everLoginAccountColAfterChange);
    }

    public static void GetPlayerPrefs()
    {

        isYKLogin = PlayerPrefs.GetInt("FBLX_IsYKLogin", 0) == 1 ? true : false;
        loginAccount = PlayerPrefs.GetString("FBLX_LoginAccount", string.Empty);
        loginPassword = PlayerPrefs.GetString("FBLX_LoginPassword", string.Empty);
        ykloginIDFA = PlayerPrefs.GetString("FBLX_LoginykloginIDFA", string.Empty);


        string everLoginAccountColAfterChange = PlayerPrefs.GetString("FBLX_EverLoginAccount", string.Empty);
        string[] everLoginAccountList = everLoginAccountColAfterChange.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);

        everLoginAccountLst.Clear();
        foreach (string account in everLoginAccountList)
        {
            everLoginAccountLst.Insert(0, account);
        }
    }

    private void LoginCenterLoginServer()
    {
        ForceInputPanel.ShowForceInputPanel(true, null);
        string loginUrl = GetLoginLoginServerUrl();

        if (string.IsNullOrEmpty(loginUrl))
        {
            Debug.LogError("LoginServer loginUrl = null ");
            ForceInputPanel.ShowForceInputPanel(false, null);
            return;
        }

        NetService.instance.StartNewCoroutine(loginUrl, GetLoginResult);
    }

    public void SDKLoginLoginServer(string loginMethod,string uin,string sessionStr)
    {
        string loginUrl = GetLoginLoginServerUrl(loginMethod, uin, sessionStr);
        if (string.IsNullOrEmpty(loginUrl))
        {
            Debug.LogError("LoginServer loginUrl = null ");
            return;
        }
        SetLoginInfo(false, string.Empty, string.Empty, string.Empty);
        NetService.instance.StartNewCoroutine(loginUrl, GetLoginResult);
    }

    public void GetLoginResult(string str)
    {
        ForceInputPanel.ShowForceInputPanel(false, null);

        TDDebug.LogLoad("GetLoginResult resultStr = " + str);

        string[] returns = str.Split(new char[] { '&' });
        int statusCode = int.Parse(returns[0]);
        EmErrorNotice error = (EmErrorNotice)statusCode;

        switch (error)
        {
            case EmErrorNotice.LOGIN_SUCC:
            case EmErrorNotice.LOGINUC_SUCC:
            case EmErrorNotice.LOGINMI_SUCC:
            case EmErrorNotice.LOGINHUAWEI_SUCC:
            case EmErrorNotice.LOGIN360_SUCC:
            case EmErrorNotice.LOGINWDJ_SUCC:
            case EmErrorNotice.LOGINLENOVO_SUCC:
            case EmErrorNotice.LOGINBAIDU_SUCC:
            case EmErrorNotice.LOGINTENCENT_SUCC:
            case EmErrorNotice.LOGINWECHAT_SUCC:
            case EmErrorNotice.LOGINVIVO_SUCC:
            case EmErrorNotice.LOGINZQ_SUCC:
            case EmErrorNotice.LOGINJQ_SUCC:
            case EmErrorNotice.LOGINEFUN_SUCC:
                {
                    SavePlayerPrefs();
                    Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.loginCenterServerOK);
                    LoginLoginServerOK(returns);

                    ReyunUtil.LoginAccount(returns[1]);
                    break;
                }
            case EmErrorNotice.FINDPASSWORD_SUCC:
                SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
                break;

            case EmErrorNotice.LOGIN_USERNAME_CANNOT_NULL:
            case EmErrorNotice.LOGIN_PASSWORD_CANNOT_NULL:
            case EmErrorNotice.LOGIN_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.LOGIN_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.LOGIN_SAFEMD5_ERROE:
            case EmErrorNotice.LOGIN_PASSWORD_ERROR:
                if (UINormalLoginpanel.UiPhone != null)
                {
                    UINormalLoginpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                }
                else
                {
           
                    SetLoginInfo(false, loginAccount, string.Empty, string.Empty);
                    GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);             
                }
                //登录中心服账户错误
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.loginCenterServerFail);
                break;
            default:
                SetLoginInfo(false, loginAccount, string.Empty, string.Empty);
                SetLoginState(curLoginState);
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString()));
                break;
        }
    }

    public void GetNormalRegistResult(string str)
    {
        ForceInputPanel.ShowForceInputPanel(false, null);
        TDDebug.LogLoad("GetNormalRegistResult resultStr = " + str);

        string[] returns = str.Split(new char[] { '&' });
        int statusCode = int.Parse(returns[0]);
        EmErrorNotice error = (EmErrorNotice)statusCode;

        switch (error)
        {
            case EmErrorNotice.NEWPHONEREGISTERED_SUCC:
            case EmErrorNotice.PHONEREGISTERED_SUCC:
            case EmErrorNotice.LOGIN_SUCC:
                SetLoginInfo(false, loginAccount, string.Empty, string.Empty);
                SavePlayerPrefs();
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString()));
                Invoke("CloseLogPanel", 2f);
                LoginLoginServerOK(returns);
                ReyunUtil.RegisterAccount(returns[1]);
                ReyunUtil.LoginAccount(returns[1]);
                break;
            case EmErrorNotice.REGISTER_FAILED:
            case EmErrorNotice.REGISTER_USERNAME_CANNOT_NULL:
            case EmErrorNotice.REGISTER_PASSWORD_CANNOT_NULL:
            case EmErrorNotice.REGISTER_CONFIRMPASSWORD_CANNOT_NULL:
            case EmErrorNotice.REGISTER_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.REGISTER_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.REGISTER_USERNAME_TOO_SHORT:
            case EmErrorNotice.REGISTER_USERNAME_TOO_LONG:
            case EmErrorNotice.REGISTER_PASSWORD_TOO_SHORT:
            case EmErrorNotice.REGISTER_PASSWORD_TOO_LONG:
            case EmErrorNotice.REGISTER_CONFIRMPASSWORD_DIFFERENT:
            case EmErrorNotice.REGISTER_SAFEMD5_ERROE:
            case EmErrorNotice.REGISTER_USENAME_USED:
                if (UINormalRegistpanel.UiPhone != null)
                {
                    UINormalRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                }
                break;
            case EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_NONUMBER:
            case EmErrorNotice.NEWPHONEREGISTERED_PASSWORD_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_IDENTIFYCODE_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_SAFEMD5_ERROE:
            case EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_USE:
            case EmErrorNotice.NEWPHONEREGISTERED_IDENTIFYCODE_ERROR:
            case EmErrorNotice.NEWPHONEREGISTERED_FAILED:

            case EmErrorNotice.PHONEREGISTERED_BINDPHONE_CANNOT_NULL:
            case EmErrorNotice.PHONEREGISTERED_BINDPHONE_NONUMBER:
            case EmErrorNotice.PHONEREGISTERED_IDENTIFYCODE_CANNOT_NULL:
            case EmErrorNotice.PHONEREGISTERED_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.PHONEREGISTERED_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.PHONEREGISTERED_SAFEMD5_ERROE:
            case EmErrorNotice.PHONEREGISTERED_BINDPHONE_USE:
            case EmErrorNotice.PHONEREGISTERED_IDENTIFYCODE_ERROR:
            case EmErrorNotice.PHONEREGISTERED_FAILED:
                if (UIPhoneRegistpanel.UiPhone != null)
                {
                    UIPhoneRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                }
                break;
            default:
                SetLoginInfo(false, loginAccount, string.Empty, string.Empty);
                SetLoginState(curLoginState);
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString()));
                break;
        }
    }

    public void CloseLogPanel()
    {
        UIPanelManagerGlobal.GetInstance().ClosePanel("UILogPanel");
    }

    private void LoginLoginServerOK(string[] returns)
    {
        if (Main.curState == GameState.GS_LOGIN)
        {
            Main.GetInstance().OpenGameNotice();
        }

        if (everLoginAccountLst.Contains(loginAccount))
        {
            everLoginAccountLst.Remove(loginAccount);
        }
        everLoginAccountLst.Insert(0, loginAccount);
        userID = returns[1];
        userCode = returns[2];
        if (currentServerList == null)
        {
            currentServerList = new LinkedList<string>();
        }
        currentServerList.Clear();
        if (everLoginedServerList == null)
        {
            everLoginedServerList = new List<GameServerEverLogedVO>();
        }
        everLoginedServerList.Clear();
        

        for (int i = 3; i < returns.Length; i++)
        {
            GameServerEverLogedVO serverEverLoged = new GameServerEverLogedVO();

            string[] serverIdInfo = returns[i].Split(new char[] { '|' });
            serverEverLoged.serverVOInfo = GetGameServers(int.Parse(serverIdInfo[0]));

            if (serverIdInfo.Length > 1 && !string.IsNullOrEmpty(serverIdInfo[1]))
            {
                serverEverLoged.name = serverIdInfo[1];
            }
            if (serverIdInfo.Length > 2 && !string.IsNullOrEmpty(serverIdInfo[2]))
            {
                serverEverLoged.level = int.Parse(serverIdInfo[2]);
            }
            if (serverIdInfo.Length > 3 && !string.IsNullOrEmpty(serverIdInfo[3]))
            {
                serverEverLoged.headIcon = int.Parse(serverIdInfo[3]);
            }


            if (serverEverLoged.serverVOInfo != null)
            {
                currentServerList.AddLast(serverIdInfo[0]);
                everLoginedServerList.Add(serverEverLoged);
            }

        }

        everLoginedServerList.Reverse();

        if (currentServerList != null && currentServerList.Count > 0)
        {
            lastLoginGameServer = GetGameServers(int.Parse(currentServerList.Last.Value));
            curSlectedGameServer = lastLoginGameServer;
        }

        if (isBindAccountIng)
        {
            UIPanelManagerLogin.SetUIActive(false);
            UIPanelManagerMainCity.SetUIActive(true);
            RoleCGMessage.CG_Role_Bind(long.Parse(userID), userCode, true);
            isBindAccountIng = false;

        }
        else
        {
            SetLoginState(LoginState.LS_LOGIN_SUCCESS);
        }
    }

    private void LoginLoginServerFail(string[] returns, EmErrorNotice statusCode)
    {
        SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
        MUtils.ShowNotice(returns[1]);
    }

    #region 服务器列表

    public static bool SetGameServerInfoByStr(string strResponse)
    {
        TDDebug.LogLoad("SetGameServerInfoByStr =" + strResponse);
        if (string.IsNullOrEmpty(strResponse))
        {
            MUtils.ShowNotice(StormLocalization.GetGULK("DownLoadServerInfoListError"));
            Debug.LogError("下载游戏服列表时发生网络连接错误,请检查您的网络设置");
            return false;
        }
        string[] returns = strResponse.Split(new char[] { ';' });
        if (returns.Length > 0)
        {
            string statusCodeStr = returns[0];
            int statusCode = 200;
            bool isInt = int.TryParse(statusCodeStr, out statusCode);
            if (isInt)
            {
                if (statusCode == 200)
                {
                    //获取服务器列表成功
                    if (gameServersDataAll == null)
                    {
                        gameServersDataAll = new List<GameServerVO>();
                    }
                    gameServersDataAll.Clear();

                    for (int i = 1; i < returns.Length; i++)
                    {
                        string[] serverInfo = returns[i].Split(new char[] { ',' });
                        GameServerVO gameServerItem = new GameServerVO();
                        gameServerItem.serverID = int.Parse(serverInfo[0]);
                        gameServerItem.serverName = serverInfo[1];
                        gameServerItem.url = "http://" + serverInfo[2];
                        gameServerItem.port = serverInfo[3];
                        gameServerItem.serverState = int.Parse(serverInfo[4]);

                        gameServerItem.serverWorking = int.Parse(serverInfo[5]);

                        if (serverInfo.Length > 6)
                        {
                            gameServerItem.showServerID = int.Parse(serverInfo[6]);
                        }
                        else
                        {
                            gameServerItem.showServerID = gameServerItem.serverID;
                        }

                        if (serverInfo.Length > 7)
                        {
                            gameServerItem.linkServerId = int.Parse(serverInfo[7]);
                        }
                        else
                        {
                            gameServerItem.linkServerId = gameServerItem.serverID;
                        }


                        //服务器使用https进行网络请求
                        if(serverInfo.Length >8)
                        {
                            gameServerItem.isHttps = int.Parse(serverInfo[8]);
                            gameServerItem.httpsServerAddress = serverInfo[9];
                            if(gameServerItem.isHttps>0)
                            {
                                gameServerItem.url = "https://"+serverInfo[9];
                            }
                        }

                        gameServersDataAll.Add(gameServerItem);
                    }
                    //最新服务器列表在前
                    gameServersDataAll.Reverse();
                    if (gameServersDataAll.Count > 0 && curSlectedGameServer == null)
                    {
                        curSlectedGameServer = gameServersDataAll[0];
                    }
                    if (curLoginState == LoginState.LS_CHOOSE_SERVER)
                    {
                        //刷新选服界面
                        UIChooseServerPanel uiPanel = UIPanelManagerLogin.GetInstance().GetPanelCtrl<UIChooseServerPanel>("ChooseServerPanel");
                        if (uiPanel != null)
                        {
                            uiPanel.RefreshServerAreaList();
                        }
                    }
                    Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ConnectCenterServerEnd);

                    return true;
                }
                else
                {
                    if (statusCode == 201)
                    {
                        Debug.LogError("请求中心服反馈:客户端批次号无效");
                        MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid"));
                    }
                    else if (statusCode == 202)
                    {
                        Debug.LogError("请求中心服反馈:无效参数");
                        MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchParamInvalid"));
                    }
                    else if (statusCode == 203)
                    {
                        Debug.LogError("请求中心服反馈:没有对应服务器列表");
                        MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid_noserverlist"));
                    }
                    else
                    {
                        Debug.LogError("请求中心服反馈:其他错误" + statusCode);
                        MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid_other") + statusCode);
                    }
                }
            }
        }
        return false;
    }

    public static GameServerVO GetEffectServerInfo()
    {
        BasePlatform iPlatForm = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (Main.platformType == (int)FBLX_PlatformType.SZVIGOUR ||
            Main.platformType == (int)FBLX_PlatformType.EOOR ||
            Main.platformType == (int)FBLX_PlatformType.MEIZU4399)
        {
            if (iPlatForm != null)
            {
                return EFUNFUNCallback.instance.efunfunGameSeverVo;
            }
        }

        if (curSlectedGameServer != null)
        {
            return curSlectedGameServer;
        }
        else
        {
            if (lastLoginGameServer != null)
            {
                return lastLoginGameServer;
            }
            else
            {
                if (gameServersDataAll != null && gameServersDataAll.Count != 0)
                {
                    return gameServersDataAll[0];
                }
            }
        }
        return null;
    }
    /// 返回服务器ID
    public static string GetEffectServerId()
    {
        GameServerVO gameServerVO = GetEffectServerInfo();
        if (gameServerVO != null && gameServerVO.serverID > 0)
        {
            return gameServerVO.serverID.ToString();
        }
        else
        {
            return string.Empty;
        }
    }

    public void SetSelectedServer(GameServerVO server)
    {
        curSlectedGameServer = server;
    }

    public static GameServerVO GetGameServers(int ID)
    {
        if (gameServersDataAll == null)
        {
            return null;
        }
        foreach (GameServerVO gsd in gameServersDataAll)
        {
            if (gsd.serverID == ID) return gsd;
        }
        return null;
    }

    public void LoginGameServer()
    {
        if( UIPanelManagerGlobal.GetInstance().forceInputPanel.gameObject.activeSelf)
        {
            return;
        }
        float autoCloseTime = 0;

        if (Main.platformType == 24)
        {
            autoCloseTime = 3;
        }
            ForceInputPanel.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"), false, autoCloseTime);
            NetService.instance.StartNewCoroutine(GetLoginGameServerUrl(), GetLoginGameResult, true);
    }

    /// <summary>
    /// 登录游戏服成功后，进行一些预加载操作
    /// </summary>
    public void LoginAuthenSucc()
    {
        RoleCGMessage.CG_Loading_Role();


        NotificationManager.GetInstance().CancelAllNotify(); //移除先前注册的Notify
        NotificationManager.GetInstance().SetAutoNotify();

        GameServerVO gameServerVO = GetEffectServerInfo();
        if (gameServerVO != null)
        {
            int serverCode = gameServerVO.serverID;
        }
    }

    private void GetLoginGameResult(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            ForceInputPanel.ShowForceInputPanel(false, null);
            MUtils.ShowNotice(StormLocalization.GetGULK("Login_LoginserverFeedBack_null"));
            Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.enterGameServerFail);
            return;
        }

        string[] returns = str.Split(new char[] { '&' });
        int statusCode = int.Parse(returns[0]);
        EmErrorNotice error = (EmErrorNotice)statusCode;

        switch (error)
        {
            case EmErrorNotice.LOGIN_SUCC:
                isYKLogin = int.Parse(returns[3]) == 1 ? true : false;
                
                uniqueId = (SafeInt)(int.Parse(returns[4]));//获取玩家的UniqueId
                if (returns.Length > 6)
                {
                    //消息开始压缩
                    NetService.NET_MESSAGE_COMPRESS = int.Parse(returns[5]) == 1;

                    //消息开始加密
                    NetService.NET_MESSAGE_ENCODE = int.Parse(returns[6]) == 1;
                }
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.enterGameServerOK);
                SetGameServerUrl();
                everOpendBindAccountPanel = false;

                SystemGCHandler.RequestKey();
                        
                TDDebug.LogXiaoLaba("登录游戏服成功，设置去请求小喇叭的时间~");
                TDDebug.LogXiaoLaba("StaticDataCenter.GetConstVO().hornloginrequesttime = " + StaticDataCenter.GetConstVO().hornloginrequesttime);
                TDDebug.LogXiaoLaba("StaticDataCenter.GetConstVO().hornrequesttime = " + StaticDataCenter.GetConstVO().hornrequesttime);
                RoleDataCenter.requestLouderTime = (Time.time + StaticDataCenter.GetConstVO().hornloginrequesttime / 1000f);

                break;
            case EmErrorNotice.PLATFORM_FAIL:
                // 渠道登录失败，重新登录
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString()), Main.GetInstance().gameObject, "SendMessageCallReturnTOLogin");
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.enterGameServerFail);
                break;
            case EmErrorNotice.PLATFORM_WHITE:
                MUtils.ShowNotice(StormLocalization.Get(EmErrorNotice.PLATFORM_WHITE.ToString()));
                break;
            case EmErrorNotice.PLATFORM_BLACK:
                //用户因恶意利用游戏系统功能或利用第三方工具对游戏进行破坏，作弊、欺诈等行为，账号存在无法登录的安全风险，细节咨询客服
                MUtils.ShowNotice(returns[1]);
                break;
            default:
                Debug.Log("AUTHEN_FAIL");
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString()));
                break;
        }
        ForceInputPanel.ShowForceInputPanel(false, null);
    }

    #endregion
    #region SetLoginState

    public  void SetLoginState(LoginState ls)
    {
        preLoginState = curLoginState;
        switch (ls)
        {
            case LoginState.LS_NONE:
                break;
            case LoginState.LS_CHOOSE_LOGIN_TYPE:
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ShowLoginUI);
                if (preLoginState == LoginState.LS_SWITCH_USER)
                {
                    BasePlatform curPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
                    if (curPlatformController != null)
                    {
                        curPlatformController.pxUserLoginCenterServer();
                    }
                    else
                    {
                        UIPanelManagerLogin.GetInstance().OpenPanel("ChooseLoginTypePanel");
                    }
                }
                else if (isYKLogin && !string.IsNullOrEmpty(loginAccount))
                {
                    YKLogin();
                }
                else if (!isYKLogin && !string.IsNullOrEmpty(loginAccount))
                {
                    AccountLogin();
                }
                else
                {
                    UIPanelManagerLogin.GetInstance().OpenPanel("ChooseLoginTypePanel");
                }
                break;
            case LoginState.LS_LOGIN_SUCCESS:
                UIPanelManagerLogin.GetInstance().OpenPanel("LoginGamePanel");
                break;
            case LoginState.LS_CHOOSE_SERVER:
                UIPanelManagerLogin.GetInstance().OpenPanel("ChooseServerPanel");
                break;
            case LoginState.LS_USER_AGREENMENT:
                UIPanelManagerLogin.GetInstance().OpenPanel("UserAgreenmentPanel");
                break;
            case LoginState.LS_USER_NOTICE:
                UIPanelManagerLogin.GetInstance().OpenPanel("ProtectNoticePanel");
                break;
            case LoginState.LS_NEW_REGIST:
                UIPanelManagerLogin.GetInstance().OpenPanel("LoginAndRegistpanel", 1);
                break;
            case LoginState.LS_NEW_LOGIN_REGIST:
                if (!isYKLogin&&!string.IsNullOrEmpty(loginAccount)&&!string.IsNullOrEmpty(loginPassword))
                {
                    GetInstance().AccountLoginCenterServer(loginAccount,loginPassword);
                }
                else
                {
                    UIPanelManagerLogin.GetInstance().OpenPanel("LoginAndRegistpanel");
                }
                break;
            case LoginState.LS_FIND_PASSWORD:
                UIPanelManagerLogin.GetInstance().OpenPanel("FindPasswordpanel");
                break;
            case LoginState.LS_END:
                break;
            default:
                break;
        }

        curLoginState = ls;
    }

    #endregion

    #region 请求游戏服和登陆游戏服的url请求

    /// <summary>
    /// 设置游戏服url，该url用于消息发送和自动连接
    /// </summary>
    public static void SetGameServerUrl()
    {
        GameServerVO loginGameServerVO = GetEffectServerInfo();
        if (loginGameServerVO != null)
        {
            string url = string.Format(Config.GameServerSendMsgUrl, loginGameServerVO.url, loginGameServerVO.port, GetInstance().userID);
            NetService.instance.SetUrl(url);
        }
        else
        {
            Debug.Log("SetGameServerUrl is null");
        }
    }
    /// <summary>
    /// 登录游戏服的url
    /// </summary>
    /// <returns></returns>
    public static string GetLoginGameServerUrl()
    {
        string url = null;
        GameServerVO loginGameServerVO = GetEffectServerInfo();
        if (loginGameServerVO == null)
        {
            Debug.LogError("GetEffectServerInfo is NULL");
            return url;
        }
        string ostype = "windows";
        string realDeviceId = SystemInfo.deviceUniqueIdentifier;
        string deviceId = SystemInfo.deviceUniqueIdentifier;
        string udID = SystemInfo.deviceUniqueIdentifier;
        string macAddress = string.Empty;
        string platformType = PlatformName.GetPlatformName();
        string osName = SystemInfo.operatingSystem;
        string gameVersion = Main.GetInstance().BundleVersion;
        string regionId = DownloadManager.setting.regionID.ToString();
        string appId = DownloadManager.AppId;
        string clientId = Main.platformType.ToString();
        string serverID = GetEffectServerId();
        string serverUrl = loginGameServerVO.url;
        string serverport = loginGameServerVO.port;
#if UNITY_ANDROID
        ostype = "android";
        macAddress = AndroidIntraction.getMacAddress();
#endif
        string serviceId="0";
        if(Main.platformType == 24)
        {
            serviceId = ZhangQuGameSdk.getServiceId();
        }else if(Main.platformType == (int)FBLX_PlatformType.QUICK)
        {
            serviceId =  QuickSDKGameSdk.getServiceId();
        }
        url = string.Format(Config.LoginGameServerUrl, loginGameServerVO.url, loginGameServerVO.port, GetInstance().userID, GetInstance().userCode, serviceId, DownloadManager.AppId, clientId, regionId, ostype, realDeviceId, deviceId, udID, macAddress, platformType, osName, gameVersion, serverID); ;
        url = url.Replace(" ", string.Empty);

        return url;
    }
    /// <summary>
    /// 登录到中心服
    /// </summary>
    /// <returns></returns>
    public static string GetLoginLoginServerUrl()
    {
        string url = null;

        string account = string.IsNullOrEmpty(ykloginIDFA) ? SystemInfo.deviceUniqueIdentifier : ykloginIDFA;
        string password = string.Empty;
        string hashInfo = MUtils.Get16Md5Str(account + password + "1SIGN_KEY_PLACEHOLDER").ToUpper();

        url = string.Format(DownloadManager.loginServerInfo + Config.QuickerLoginServerUrl, account, password, "1", hashInfo);

        SetLoginInfo(true, account, string.Empty, account);
        return url;
    }

    public static string GetAwakeGameUrl()
    {
        string url = null;
        string ostype = "windows";
        string realDeviceId = SystemInfo.deviceUniqueIdentifier;
        string deviceId = SystemInfo.deviceUniqueIdentifier;
        string udID = SystemInfo.deviceUniqueIdentifier;
        string macAddress = string.Empty;
        string platformType = PlatformName.GetPlatformName().Replace(" ", string.Empty);
        string osName = SystemInfo.operatingSystem.Replace(" ", string.Empty) ;
        string gameVersion = Main.GetInstance().BundleVersion;
        string regionId = DownloadManager.setting.regionID.ToString();
        string appId = DownloadManager.AppId;
        string clientId = Main.platformType.ToString();
        int serverID = GetEffectServerInfo()==null?0:GetEffectServerInfo().linkServerId;

#if UNITY_ANDROID
        ostype = "android";
        macAddress = AndroidIntraction.getMacAddress();
#endif

        string hashInfo = MUtils.Get16Md5Str(("1" + DownloadManager.AppId + clientId + regionId + serverID + ostype + realDeviceId + deviceId + udID + macAddress + platformType + osName + gameVersion).Replace(" ", string.Empty) + "SIGN_KEY_PLACEHOLDER").ToUpper();
        url = string.Format(DownloadManager.loginServerInfo + Config.ActiveGameMarkPointUrl, "1", DownloadManager.AppId, clientId, regionId, serverID, ostype, realDeviceId, deviceId, udID, macAddress, platformType, osName, gameVersion, hashInfo);
        url = url.Replace(" ", string.Empty);
        return url;
    }

    public string GetLoginLoginServerUrl(string loginMethod,string uin,string sessionStr)
    {
        string url = null;

        string hashInfo = MUtils.Get16Md5Str(uin + "1" + sessionStr + "SIGN_KEY_PLACEHOLDER");

        url = string.Format(DownloadManager.loginServerInfo + Config.SDKLoginServerUrl, loginMethod, uin, sessionStr, "1", hashInfo);

        Debug.Log("login method is :" + loginMethod);
        return url;
    }
    #endregion
        #region 手机账号
    public void RegistAccountNormal(string account,string password,string phoneNumber)
    {
        string url = GetNormalRegistUrl(account, password, phoneNumber);

        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("regist Url = null ");
            return;
        }

        SetLoginInfo(false, account, password, string.Empty);

        NetService.instance.StartNewCoroutine(url, GetNormalRegistResult);
    }

    public static string GetNormalRegistUrl(string account, string password, string phoneNumber)
    {
        string url = null;

        string hashInfo = MUtils.Get16Md5Str(account + password + password + "1SIGN_KEY_PLACEHOLDER").ToUpper();

        url = string.Format(DownloadManager.loginServerInfo + Config.NormalRegistUrl, Uri.EscapeDataString(account), Uri.EscapeDataString(password), Uri.EscapeDataString(password), "1", hashInfo, phoneNumber);

        return url;
    }
    #endregion

    #region 手机注册
    public void RegistAccountPhone(string phoneNumber, string varifyCode)
    {
        string url = GetPhoneRegistUrl(phoneNumber, varifyCode);

        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("regist Url = null ");
            return;
        }

        SetLoginInfo(false, phoneNumber, string.Empty, string.Empty);

        NetService.instance.StartNewCoroutine(url, GetNormalRegistResult);
    }

    public static string GetPhoneRegistUrl(string phoneNumber, string varifyCode)
    {
        string url = null;

        string hashInfo = MUtils.Get16Md5Str(phoneNumber + varifyCode + "1SIGN_KEY_PLACEHOLDER").ToUpper();

        url = string.Format(DownloadManager.loginServerInfo + Config.PhoneRegisterIrl, phoneNumber, varifyCode, "1", hashInfo);

        return url;
    }
    #endregion


    #region 新手机注册及登录
    public void RegistAccountPhoneNew(string phoneNumber,string password, string varifyCode)
    {
        string url = GetNewPhoneRegistUrl(phoneNumber,password,varifyCode);

        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("regist Url = null ");
            return;
        }

        SetLoginInfo(false, phoneNumber, string.Empty, string.Empty);

        NetService.instance.StartNewCoroutine(url, GetNormalRegistResult);
    }

    public static string GetNewPhoneRegistUrl(string phoneNumber,string password, string varifyCode)
    {
        string url = null;

        string hashInfo = MUtils.Get16Md5Str(phoneNumber + password + varifyCode + "1SIGN_KEY_PLACEHOLDER").ToUpper();

        url = string.Format(DownloadManager.loginServerInfo + Config.newPhoneRegisterUrl, phoneNumber, Uri.EscapeDataString(password), varifyCode, "1", hashInfo);

        return url;
    }
    #endregion

    #region 获取验证码

    public void GetPhoneVarifyCode(string phoneNumber)
    {
        string url = GetPhoneVarifyCodeUrl(phoneNumber);

        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("get code Url = null ");
            return;
        }
        NetService.instance.StartNewCoroutine(url, GetPhoneVarifyCodeResult);

    }

    public void GetPhoneVarifyCodeResult(string str)
    {
        Debug.Log("GetPhoneVarifyCodeResult resultStr = " + str);

        string[] returns = str.Split(new char[] { '&' });
        int statusCode = int.Parse(returns[0]);
        EmErrorNotice error = (EmErrorNotice)statusCode;

        switch (error)
        {
            case EmErrorNotice.REGISTERFETCHIDENTIFYCODE_SUCC:
                if (UIPhoneRegistpanel.UiPhone != null)
                {
                    UIPhoneRegistpanel.UiPhone.PhonAuthen_Succ();
                }
                if (UIPhoneRegistpanel.UiPhone != null)
                {
                    UIPhoneRegistpanel.UiPhone.ResetSendVarifyCodeButton();
                    UIPhoneRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get("Send_VarifyCode_OK");
                }
                break;
            default:
                if (UIPhoneRegistpanel.UiPhone != null)
                {
                    UIPhoneRegistpanel.UiPhone.ResetSendVarifyCodeButton();
                    UIPhoneRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                }
                break;
        }
    }

    public static string GetPhoneVarifyCodeUrl(string phoneNumber)
    {
        string url = null;

        string hashInfo = MUtils.Get16Md5Str(phoneNumber + "1SIGN_KEY_PLACEHOLDER").ToUpper();

        url = string.Format(DownloadManager.loginServerInfo + Config.RegistVarifyCodeUrl, phoneNumber, "1", hashInfo);

        return url;
    }
    #endregion
    #region 登录
    public void AccountLoginCenterServer(string account,string password)
    {
        string url = GetLoginCenterServerUrl(account, password);

        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("regist Url = null ");
            return;
        }

        SetLoginInfo(false, account, password, string.Empty);
        NetService.instance.StartNewCoroutine(url, GetLoginResult);
    }

    public static string GetLoginCenterServerUrl(string account, string password)
    {
        string url = null;

        string hashInfo = MUtils.Get16Md5Str(account+ password + "1SIGN_KEY_PLACEHOLDER").ToUpper();

        url = string.Format(DownloadManager.loginServerInfo + Config.LoginCenterServerUrl, Uri.EscapeDataString(account), Uri.EscapeDataString(password), "1", hashInfo);

        return url;
    }
    #endregion


    #region 获取找密码验证码

    public void GetFindPasswordVarifyCode(string account,string phoneNumber)
    {
        string url = GetFindVarifyCodeUrl(account, phoneNumber);

        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("get code Url = null ");
            return;
        }
        NetService.instance.StartNewCoroutine(url, GetFindVarifyCodeResult);

    }

    public void GetFindVarifyCodeResult(string str)
    {
        Debug.Log("GetFindVarifyCodeResult resultStr = " + str);

        string[] returns = str.Split(new char[] { '&' });
        int statusCode = int.Parse(returns[0]);
        EmErrorNotice error = (EmErrorNotice)statusCode;

        switch (error)
        {
            case EmErrorNotice.FINDPASSWORDFETCHIDENTIFYCODE_SUCC:
                MUtils.ShowNotice(StormLocalization.Get("Send_VarifyCode_OK"));
                break;
            default:
                if (UIFindPasswordpanel.UiPhone != null)
                {
                    UIFindPasswordpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                }
                break;
        }
    }

    public static string GetFindVarifyCodeUrl(string account, string phoneNumber)
    {
        string url = null;

        string hashInfo = MUtils.Get16Md5Str(account+phoneNumber + "1SIGN_KEY_PLACEHOLDER").ToUpper();

        url = string.Format(DownloadManager.loginServerInfo + Config.FindPasswordVarifyCodeUrl, Uri.EscapeDataString(account), phoneNumber, "1", hashInfo);

        return url;
    }
    #endregion
    #region 找回密码
    public void SendFindPassword(string account,string phoneNumber, string identifyCode)
    {
        string url = GetFindPasswordUrl(account,phoneNumber, identifyCode);

        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("get code Url = null ");
            return;
        }
        SetLoginInfo(false, account, string.Empty, string.Empty);
        NetService.instance.StartNewCoroutine(url, GetFindPasswordResult);
    }

    public void GetFindPasswordResult(string str)
    {
        Debug.Log("GetFindPasswordResult resultStr = " + str);

        string[] returns = str.Split(new char[] { '&' });
        int statusCode = int.Parse(returns[0]);
        EmErrorNotice error = (EmErrorNotice)statusCode;

        switch (error)
        {
            case EmErrorNotice.FINDPASSWORD_SUCC:
                MUtils.ShowNotice(StormLocalization.Get("Password_FindBack_OK"));
                SavePlayerPrefs();
                GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
                break;
            default:
                if (UIFindPasswordpanel.UiPhone != null)
                {
                    UIFindPasswordpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)int.Parse(returns[0])).ToString());
                }
                break;
        }
    }

    public static string GetFindPasswordUrl(string account, string phoneNumber, string identifyCode)
    {
        string url = null;

        string hashInfo = MUtils.Get16Md5Str(account+phoneNumber + identifyCode + "1SIGN_KEY_PLACEHOLDER").ToUpper();

        url = string.Format(DownloadManager.loginServerInfo + Config.FindPasswordUrl, Uri.EscapeDataString(account), phoneNumber, identifyCode, "1", hashInfo);

        return url;
    }
    #endregion
}

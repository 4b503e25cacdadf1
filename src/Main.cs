/*
 * Boots the client and then acts as its central controller for scenes and game state. Awake keeps
 * one persistent instance and attaches the platform callback and manager components to it. Update
 * then drives a stepped start-up through InitGame until the login scene is entered, and it also
 * cycles system broadcast messages and handles the Android back key. The Start*Scene methods share
 * one pattern: they do nothing while LoadingManager is loading, switch curState through
 * ChangeGameState, then ask LoadingManager for a scene, sometimes queuing a panel with
 * SetChangeScenePanel that OpenChangeScenePanel opens later. Logged errors, mark points and
 * message timings are sent as HTTP GET requests built from Config URL templates.
 */
using FengBao_StaticData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;


/// <summary>
/// Persistent singleton component. Most of its state is static, so callers can read it without the
/// instance, but coroutines, file writing and level managers need the object returned by
/// GetInstance.
/// </summary>
public class Main : MonoBehaviour
{
    /// <summary>
    /// ChangeGameState applies this frame rate to every state except GS_BATTLE_PVE, which uses
    /// FPS_PVE.
    /// </summary>
    public static int FPS_DEFAULT = 30;
    public static int FPS_PVE = 30;

    public const string LOGIP = "127.0.0.1";
    public GameObject inputMgrPrefab;
    public GameObject loadingMgrPrefab;
    public GameObject downloadMgrPrefab;
    public GameObject atlasTextureCenterPrefab;
    public GameObject audioMgrPrefab;

    private GameObject atlasTextureCenter;
    private InputManager inputMgrObj;

    private DisplayModelManager modelMgrObj;
    private DownloadManager downloadMgr;
    private LoadingManager loadingMgr;
    private AudioMgr audioMgr;

    /// <summary>
    /// Shown on the login panel at start-up, sent in every error and message-timing report, and
    /// sent as the rv value of mark points.
    /// </summary>
    public string BundleVersion = string.Empty;
    /// <summary>
    /// Camera position saved when the game leaves GS_CITY. Its w is set to 1 at that moment, so a w
    /// of 0 means no position has been saved yet.
    /// </summary>
    public static Vector4 preMainCityCameraPos = Vector4.zero;

    // 游戏当前状态
    public static GameState curState = GameState.GS_NONE;
    // 游戏前一个状态
    public static GameState prevState = GameState.GS_NONE;
    /// <summary>
    /// Pending-panel state shared by SetChangeScenePanel and OpenChangeScenePanel. Only one panel
    /// can be pending, and a later Set call replaces an earlier one.
    /// </summary>
    private static bool changeSceneOpenPanel = false;
    private static bool changeSceneOpenPanelHasParam = false;
    private static string changeSceneOpenPanelID;
    /// <summary>
    /// One shared two-slot array. Each parameterised SetChangeScenePanel call overwrites it, and it
    /// is passed by reference to OpenPanel.
    /// </summary>
    private static object[] changeSceneOpenParams = new object[2];

    // 战斗类型
    public static BattleType battleType;
    public static BattleXtreme isXtreme;
    public static EBattleGameMode gameMode;
    /// <summary>
    /// Set by the battle start methods. StartLevelMapScene falls back to it when it is called
    /// without a wave.
    /// </summary>
    public static int waveID = 0;
    public static int levelID = 0;

    private int sendErrorInfoTimes = 0;
    /// <summary>
    /// Text and stack of the last reported error, kept so an error identical to the one just before
    /// it is skipped.
    /// </summary>
    private string lastErrorCondition = string.Empty;

    private string lastErrorStackTrace = string.Empty;

    public static int myIcon = 0;//上次竞技场玩家的资料
    public static bool pvpSkipPlay;//是否跳过PVP战斗视频

    private static Main _instance;

    public static bool isPause = false;

    /// <summary>
    /// Start-up progress read by InitGame. Update runs steps 0 and 1, step 2 waits for
    /// InitDownloadMgrDone, step 3 enters login, and 1111 or more stops Update from calling
    /// InitGame.
    /// </summary>
    private static int initingStep = 0; //记录初始化阶段

    public GameObject levelManagerGo;
    public static LevelManagerBase levelManager;

    /// <summary>
    /// Read from AndroidIntraction in Start, which runs before the first Update, so InitGame
    /// already sees it in step 0.
    /// </summary>
    public static int platformType = 0;//平台分类

    /// <summary>
    /// When false, Update stops advancing start-up. Nothing in this class sets it.
    /// </summary>
    public static bool canSupport = true;//是否支持游戏

    /// <summary>
    /// Drops the pending panel, so the next OpenChangeScenePanel opens nothing.
    /// </summary>
    public static void CancelChangeScenePanel()
    {
        Main.changeSceneOpenPanel = false;
    }

    /// <summary>
    /// Queues a panel with no parameters; OpenPanel then receives null.
    /// </summary>
    public static void SetChangeScenePanel(string id)
    {
        Main.changeSceneOpenPanel = true;
        Main.changeSceneOpenPanelID = id;
        Main.changeSceneOpenPanelHasParam = false;
    }

    /// <summary>
    /// Queues a panel with up to two parameters stored in the shared changeSceneOpenParams array.
    /// For example, StartLevelMapScene passes the wave and arrow wave for FbLevelUIPanel.
    /// </summary>
    public static void SetChangeScenePanel(string id, object param0, object param1 = null) 
    {
        Main.changeSceneOpenPanel = true;
        Main.changeSceneOpenPanelID = id;
        Main.changeSceneOpenPanelHasParam = true;
        changeSceneOpenParams[0] = param0;
        changeSceneOpenParams[1] = param1;
    }

    /// <summary>
    /// Opens the queued panel once. The flag is cleared first, so a second call does nothing until
    /// another Set call. The club panel manager handles GS_CLUB and GS_CLUB_BATTLE, and every other
    /// state goes to the main-city panel manager.
    /// </summary>
    public static void OpenChangeScenePanel() 
    {
        if (Main.changeSceneOpenPanel) 
        {
            Main.changeSceneOpenPanel = false;

            if (Main.IsInClub() || IsInClubBattle())
            {
                UIPanelManagerClub.GetInstance().OpenPanel(Main.changeSceneOpenPanelID, Main.changeSceneOpenPanelHasParam ? changeSceneOpenParams : null);
            }
            else
            {
                UIPanelManagerMainCity.GetInstance().OpenPanel(Main.changeSceneOpenPanelID, Main.changeSceneOpenPanelHasParam ? changeSceneOpenParams : null);
            }
        }
    }


    public static Main GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Unity lifecycle entry; a newer Main replaces an older one.
    /// </summary>
    void Awake()
    {
        // Restores normal speed in case an earlier instance left time paused or scaled.
        Time.timeScale = 1;

        DontDestroyOnLoad(gameObject);

        // The older instance's whole GameObject is destroyed, taking its added components and
        // child managers with it, and this object becomes the reachable instance.
        if (_instance != null)
        {
            Destroy(_instance.gameObject);
        }

        // The components are added to this GameObject, so DontDestroyOnLoad keeps them across
        // scene loads as well.
        AddJNICallBackScripts();
        AddOtherScripts();

        _instance = this;
    }

    void ResetAppBadgeIcon()
    {

    }

    /// <summary>
    /// Attaches the platform callback components to this persistent object, so they live as long as
    /// Main does.
    /// </summary>
    private void AddJNICallBackScripts()
    {
        gameObject.AddComponent<UCCallbackMessage>();
        gameObject.AddComponent<XMCallbackMessage>();
        gameObject.AddComponent<QihooCallbackMessage>();
        gameObject.AddComponent<WdjCallbackMessage>();
        gameObject.AddComponent<HWCallbackMessage>();
        gameObject.AddComponent<BaiduCallbackMessage>();
        gameObject.AddComponent<TencentCallbackMessage>();
        gameObject.AddComponent<LenovoCallbackMessage>();
        gameObject.AddComponent<RealXiaoMiCallbackMessage>();
        gameObject.AddComponent<VivoCallbackMessage>();
        gameObject.AddComponent<JinLiCallbackMessage>();
        gameObject.AddComponent<ZhangQuCallbackMessage>();
        gameObject.AddComponent<JuheCallbackMessage>();
        gameObject.AddComponent<JuheIosCallback>();
        gameObject.AddComponent<AppStoreCallBackMessage>();
        gameObject.AddComponent<WeiXinCallback>();
        gameObject.AddComponent<EFUNFUNCallback>();
        gameObject.AddComponent<QuickSDKCallbackMessage>();
        gameObject.AddComponent<BrilaNoPayCallbackMessage>();
    }

    /// <summary>
    /// Attaches the login, recharge, timer, video and set-up managers to the same persistent
    /// object.
    /// </summary>
    private void AddOtherScripts()
    {
        gameObject.AddComponent<LoginManager>();
        gameObject.AddComponent<RechargeManager>();
        gameObject.AddComponent<TimerSchedule>();
        gameObject.AddComponent<VideoPlayer>();
        gameObject.AddComponent<SetUpInfoManager>();
    }

    /// <summary>
    /// Runs after Awake and before the first Update, so platformType and the log hook are ready
    /// before start-up step 0.
    /// </summary>
    void Start()
    {
        // Keeps the screen from dimming while the game runs.
        Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
        //设置游戏显示模式
        LockScreenOrientation(false);

        // Every Unity log message now passes through ProgressExceptionReport, which acts only on
        // errors and exceptions.
        Application.logMessageReceived += ProgressExceptionReport;
        platformType = AndroidIntraction.getPlatformType(); //获得平台类型 
        print("AndroidIntraction.getPlatformType() " + platformType);
        ReyunUtil.Init(platformType.ToString());
    }

    /// <summary>
    /// Portrait rotation is always turned off. islock decides whether the device may still flip
    /// between the two landscape orientations.
    /// </summary>
    public static void LockScreenOrientation(bool islock)
    {
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        if (islock)
        {
            Screen.autorotateToLandscapeLeft = false;
            Screen.autorotateToLandscapeRight = false;
        }
        else
        {
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
        }

    }
    /// <summary>
    /// Returns false when the device has fewer processors or less system memory (Unity reports it
    /// in megabytes) than the Config limits; either shortfall alone is enough.
    /// </summary>
    public static bool CheckDevicesSupport()
    {
        if (SystemInfo.processorCount < Config.limitProcessorCount || SystemInfo.systemMemorySize < Config.limitMemory)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// enterBack is true when the app goes to the background, which schedules the back-to-game
    /// notification; coming back cancels it.
    /// </summary>
    void OnApplicationPause(bool enterBack)
    {
        if (enterBack)
        {
            NotificationManager.GetInstance().NotifyBack();
        }
        else
        {
            NotificationManager.GetInstance().CancelNotifyBack();
        }
    }

    void OnApplicationQuit()
    {
    }

    //自动将错误日志发送到平台后台
    private void ProgressExceptionReport(string condition, string stackTrace, LogType type)
    {
        // Only Error and Exception are handled; warnings and plain logs neither report nor reset
        // the remembered error. An error is skipped only when both its text and stack equal the
        // previous one, so the sequence A, A, B, A reports the first A, then B, then the last A.
        bool b_report = true;
        if (type == LogType.Exception || type == LogType.Error)
        {
            if (condition == lastErrorCondition &&
                stackTrace == lastErrorStackTrace)
            {
                b_report = false;
            }

            // Remembered even when the report is skipped, so a run of identical errors produces
            // one report.
            lastErrorCondition = condition;
            lastErrorStackTrace = stackTrace;

            if (b_report)
            {
                sendErrorInfoTimes++;
                // Each reported error goes to the statistics server and is also appended, with a
                // timestamp, to error_out.txt in persistentDataPath.
                SendException(type, condition + "\n" + stackTrace);
                if (type == LogType.Exception)
                {
                    WriteFile("[Exception]" + MUtils.GetTimeStringByCSHARP(DateTime.Now) + "\n" + condition + "\n" + stackTrace, "error_out.txt", false);
                }
                else
                {
                    WriteFile("[Error]" + MUtils.GetTimeStringByCSHARP(DateTime.Now) + "\n" + condition + "\n" + stackTrace, "error_out.txt", false);
                }
            }
        }
    }

    //发送错误信息到平台后台
    private void SendException(LogType type,string errorInfo)
    {
        // The error text is URL-encoded twice, as are the role name and platform name below, so
        // each reaches the server doubly escaped. The order of the eleven format arguments must
        // match the placeholders in Config.ExceptionMarkUrl.
        string tempStr = string.Empty;
        errorInfo = MUtils.UrlEncode(errorInfo);
        errorInfo = MUtils.UrlEncode(errorInfo);
        // Stays empty when no server has been chosen yet.
        string ServerId = string.Empty;
        if (LoginManager.GetEffectServerInfo() != null)
        {
            ServerId = LoginManager.GetEffectServerInfo().serverID.ToString();
        }
        // The role key and name are sent only for a role with a non-empty name; otherwise both
        // fields go out as empty strings.
        if (RoleDataCenter.roleInfoData != null && RoleDataCenter.roleInfoData.roleInfoBean != null && !string.IsNullOrEmpty(RoleDataCenter.roleInfoData.roleInfoBean.name))
        {
            tempStr = string.Format(Config.ExceptionMarkUrl,
                                    DownloadManager.statisticianServer,
                                    "1",
                                    SystemInfo.deviceUniqueIdentifier,
                                    RoleDataCenter.roleInfoData.roleInfoBean.roleKey,
                                    MUtils.UrlEncode(MUtils.UrlEncode(RoleDataCenter.roleInfoData.roleInfoBean.name)),
                                    errorInfo,
                                    type.ToString(),
                                    BundleVersion,
                                    platformType,
                                    MUtils.UrlEncode(MUtils.UrlEncode(PlatformName.GetPlatformName())),
                                    ServerId);
        }
        else
        {
            tempStr = string.Format(Config.ExceptionMarkUrl,
                                    DownloadManager.statisticianServer,
                                    "1",
                                    SystemInfo.deviceUniqueIdentifier,
                                    string.Empty,
                                    string.Empty,
                                    errorInfo,
                                    type.ToString(),
                                    BundleVersion,
                                    platformType,
                                    MUtils.UrlEncode(MUtils.UrlEncode(PlatformName.GetPlatformName())),
                                    ServerId);
        }
        // The request runs as a coroutine on this object, and its response is never read.
        StartCoroutine(SendInfobyHttp(tempStr.ToString()));
    }


    /// <summary>
    /// 发送程序运行点信息
    /// </summary>
    /// <param name="markPoint"></param>
    public void SendMarkPointInfo(Config.EmMarkPoint markPoint)
    {
        // Public entry point that casts the enum to its int value and passes it to the private
        // overload.
        SendMarkPointInfo((int)markPoint);
    }

    /// <summary>
    /// Builds a start-up mark-point URL from device, channel, version, region, app and server ids.
    /// svr_id is 0 before a server is chosen.
    /// </summary>
    private void SendMarkPointInfo(int markPoint)
    {
        string os = "windows";
        string b_code = SystemInfo.deviceUniqueIdentifier;
        string b_name = SystemInfo.deviceUniqueIdentifier;
        string mod = SystemInfo.deviceUniqueIdentifier;
        string mac = string.Empty;
        string channel = PlatformName.GetPlatformName();
        string osv = SystemInfo.operatingSystem;
        string rv = GetInstance().BundleVersion;
        string region = DownloadManager.setting.regionID.ToString();
        string app_id = DownloadManager.AppId;
        string p_id = platformType.ToString();
        int svr_id = LoginManager.GetEffectServerInfo() == null ? 0 : LoginManager.GetEffectServerInfo().linkServerId;

        // On every platform, os is replaced by android and mac is read from AndroidIntraction, so
        // the windows value set above is never sent.
        os = "android";
        mac = AndroidIntraction.getMacAddress();

        // The template is the statistics server plus Config.StartGameMarkPointUrl, and the
        // fourteen arguments fill its placeholders in this order.
        string url = string.Format(DownloadManager.statisticianServer + "/" + Config.StartGameMarkPointUrl,
                                   "1", DownloadManager.AppId, p_id, region, svr_id, os, b_code, b_name, mod,
                                   mac, channel, osv, rv, markPoint);
        // Strips every space, including any spaces inside values such as osv or channel.
        url = url.Replace(" ", string.Empty);
        StartCoroutine(SendInfobyHttp(url.ToString()));
    }

    /// <summary>
    /// Reports how long one network message took. Total time is finalTime minus the server time at
    /// sending: a message sent at 1000 and finished at 1250 gives 250, in the same units.
    /// </summary>
    public void SendMsgHandlerUrl(MsgWriter msg, long finalTime, long receiveServerTime)
    {
        string tempStr = string.Empty;

        string ServerId = string.Empty;
        if (LoginManager.GetEffectServerInfo() != null)
        {
            ServerId = LoginManager.GetEffectServerInfo().serverID.ToString();
        }
        // rolekey stays 0 until a role with a name exists.
        long rolekey = 0;
        if (RoleDataCenter.roleInfoData != null && RoleDataCenter.roleInfoData.roleInfoBean != null && !string.IsNullOrEmpty(RoleDataCenter.roleInfoData.roleInfoBean.name))
        {
            rolekey = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        }

        tempStr = string.Format(Config.MsgHandleTimeUrl,
                                    DownloadManager.statisticianServer,
                                    "1",
                                    ServerId,                                   //服务器ID
                                    rolekey,                          //角色ID
                                    BundleVersion,                              //客户版本
                                    msg.serialID,                               //消息序列
                                    msg.messageID,                              //消息代码
                                    finalTime - msg.sendTimeOnserverTime,       //消息总耗时
                                    msg.sendTimeOnserverTime,                   //发送时服务器时间
                                    receiveServerTime,                          //接收时服务器时间
                                    SystemDataCenter.minProcessTime,            //排队过程中耗时
                                    msg.sendTimes,                              //发送次数
                                    LoginManager.uniqueId,					    //当前玩家udid
                                    SystemDataCenter.Now()                         //机器时间
                                    );
        StartCoroutine(SendInfobyHttp(tempStr.ToString()));
    }

    /// <summary>
    /// Fire-and-forget GET request. Yielding the WWW only waits for it to finish, and any error is
    /// ignored.
    /// </summary>
    public IEnumerator SendInfobyHttp(string url)
    {
        WWW www = new WWW(url);
        yield return www;
    }

    /// <summary>
    /// Appends data plus a newline to a file under persistentDataPath, creating the file on first
    /// use.
    /// </summary>
    public void WriteFile(string data, string name, bool delete)
    {
        FileInfo t = new FileInfo(Application.persistentDataPath + "/" + name);
        if (!t.Exists)
        {
            using (StreamWriter sw = t.CreateText())
            {
                sw.WriteLine(data);
            }
        }
        else
        {
            using (StreamWriter sw = t.AppendText())
            {
                sw.WriteLine(data);
            }
        }
    }

    // 主循环
    void Update()
    {
        //Android 返回键
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android the back key does one of two things. For platformType 5, 11, 24 or 31 it
            // logs out through the current platform controller; for every other platform it opens
            // the exit panel.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (platformType == 5 || platformType == 11 || platformType == 24 || platformType == 31)
                {
                    BasePlatform currentPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
                    if (currentPlatformController != null)
                    {
                        currentPlatformController.pxPlatformLogout();
                    }
                }
                else
                {
                    UIPanelManagerGlobal.GetInstance().OpenPanel("GameExitPanel", new object[0]);
                }
                // Whichever path ran, the back-to-game notification is scheduled at once, and
                // TimerSchedule cancels it after the 600000 delay it is given.
                NotificationManager.GetInstance().NotifyBack();
                TimerSchedule.GetInstance().AddSchedule("NotifyBack", () =>
                {
                    NotificationManager.GetInstance().CancelNotifyBack();
                }, 600000);
            }
        }
        // Runs once requestLouderTime is set and has passed; a value of 0 or less leaves
        // broadcasting off.
        if (RoleDataCenter.requestLouderTime > 0 && RoleDataCenter.requestLouderTime < Time.time)
        {
            //如果小喇叭列表不为空，则优先播放列表里的内容
            if (RoleDataCenter.systemBroadcastList.Count > 0 && RoleDataCenter.curPlaySystemBroadcastIndex < RoleDataCenter.systemBroadcastList.Count)
            {
                // Plays one list entry per interval. Type 1 goes to the player horn pool and type
                // 2 to the system horn pool; any other type is skipped but still uses up its turn.
                if (RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex].type == 1)
                {
                    UIPlayerHornPanel.AddTVNoticeToPool(RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex]);
                }
                else if (RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex].type == 2)
                {
                    UISystemHornPanel.AddTVNoticeToPool(RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex]);
                }
                TDDebug.LogXiaoLaba("播放默认的小喇叭列表消息，列表里第几个：" + RoleDataCenter.curPlaySystemBroadcastIndex, DebugLevel.Info);

                // The next check is hornrequesttime divided by 1000 seconds from now, so a value
                // of 5000 gives Time.time plus 5.
                RoleDataCenter.requestLouderTime = Time.time + StaticDataCenter.GetConstVO().hornrequesttime / 1000f;

                TDDebug.LogXiaoLaba("客户端主动获取小喇叭列表消息,重新设置时间:=" + RoleDataCenter.requestLouderTime, DebugLevel.Info);

                RoleDataCenter.curPlaySystemBroadcastIndex++;


            }
            else
            {
                //播放完一轮或还没请求小跑马灯列表，则清除列表数据，次数清零
                RoleDataCenter.systemBroadcastList.Clear();
                // After the last entry, or with an empty list, the list and index reset and a
                // fresh list is requested. A list of three entries therefore plays over three
                // intervals, and the fourth interval fetches again.
                RoleDataCenter.curPlaySystemBroadcastIndex = 0;

                RoleDataCenter.requestLouderTime = Time.time + StaticDataCenter.GetConstVO().hornrequesttime / 1000f;
                TDDebug.LogXiaoLaba("客户端主动获取小喇叭列表消息,重新设置时间:=" + RoleDataCenter.requestLouderTime, DebugLevel.Info);
                //轮询循环播放步骤：1、首先要确保小喇叭tag列表数据不为空，才循环播放完毕后才重新清空列表，并发送协议请求列表数据。

                BroadcastCGMessage.CG_Get_SystemBroadcastList(false);
                TDDebug.LogXiaoLaba("客户端主动获取小喇叭列表消息~~~~~~~~~~~~", DebugLevel.Info);
            }

        }



        // Start-up runs only on the live instance, only before the final step is reached, and only
        // on a supported device.
        if (_instance == null || initingStep >= 1111 || canSupport == false)
        {
            return;
        }
        InitGame();
    }

    /// <summary>
    /// Handles one step per call. Some steps finish in a single frame, while step 2 waits for an
    /// outside call to InitDownloadMgrDone.
    /// </summary>
    void InitGame()
    {
        switch (initingStep)
        {
            case 0:
                // Step 0 shows the bundle version on the login panel. Unless platformType is 23 or
                // 32, it also initialises the platform controller and clears any saved guest or
                // account login fields.
                UIPanelManagerLogin.SetBundleVersion(GetInstance().BundleVersion, string.Empty);

                BasePlatform currentPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
                if (currentPlatformController != null && platformType != 23 && platformType != 32)
                {
					UnityEngine.MonoBehaviour.print("currrent type" + platformType);
					currentPlatformController.pxPlatformInit();
					LoginManager.isYKLogin = false;
					LoginManager.loginAccount = string.Empty;
					LoginManager.loginPassword = string.Empty;
                }
                initingStep++;
                break;
            case 1:
                // Step 1 creates the input, effect pool, audio, loading and download managers as
                // children of this persistent object, so they also survive scene loads.
                InstancInputMgr();
                InstanceAtalsTextureCenter();
                InitAudioMgr();
                InitLoadingMgr();
                InitDownloadMgr();

                initingStep++;
                break;
            // Step 3 is reached only after InitDownloadMgrDone, and setting 1111 stops InitGame
            // from running again.
            case 3:
                EnterLoginScene();
                initingStep = 1111;
                break;
        }
    }

    /// <summary>
    /// Sets step 4, which matches no case, so InitGame runs each frame without doing anything until
    /// initingStep changes. A later InitDownloadMgrDone would move it to 5.
    /// </summary>
    public static void EnterCheckDownLoadState()
    {
        initingStep = 4;
    }

    #region Script Refrences

    /// <summary>
    /// Uses the inspector prefab if one is set, and otherwise loads it from Resources. The instance
    /// is created only once, so repeated calls keep the first one.
    /// </summary>
    private void InstancInputMgr()
    {
        if (inputMgrPrefab == null)
        {
            inputMgrPrefab = Resources.Load("GameCtrl/InputMgr") as GameObject;
        }
        if (inputMgrObj == null)
        {
            inputMgrObj = ((GameObject)Instantiate(inputMgrPrefab)).GetComponent<InputManager>();
            inputMgrObj.transform.parent = transform;
        }
    }


    /// <summary>
    /// Follows the same load-once pattern as the input manager, here for the effect pool object.
    /// </summary>
    private void InstanceAtalsTextureCenter()
    {
        if (atlasTextureCenterPrefab == null)
        {
            atlasTextureCenterPrefab = Resources.Load("GameCtrl/effectPool") as GameObject;
        }
        if (atlasTextureCenter == null)
        {
            atlasTextureCenter = (GameObject)GameObject.Instantiate(atlasTextureCenterPrefab);
            atlasTextureCenter.transform.parent = transform;
        }
    }

    /// <summary>
    /// Unlike the two methods above, this always reloads the prefab from Resources and replaces any
    /// existing audio manager.
    /// </summary>
    private void InitAudioMgr()
    {
        if (null != audioMgr)
        {
            Destroy(audioMgr.gameObject);
        }
        audioMgrPrefab = Resources.Load("GameCtrl/AudioMgrPrefab") as GameObject;
        GameObject obj = Instantiate(audioMgrPrefab) as GameObject;
        obj.transform.parent = transform;
        audioMgr = obj.GetComponent<AudioMgr>();
    }

    /// <summary>
    /// Uses the inspector prefab with no Resources fallback, so loadingMgrPrefab must be assigned.
    /// Any previous instance is destroyed first.
    /// </summary>
    private void InitLoadingMgr()
    {

        if (null != loadingMgr)
        {
            Destroy(loadingMgr.gameObject);
        }
        GameObject obj = Instantiate(loadingMgrPrefab);
        obj.transform.parent = transform;
        loadingMgr = obj.GetComponent<LoadingManager>();
    }

    /// <summary>
    /// Same as InitLoadingMgr, but for the download manager; downloadMgrPrefab must be assigned.
    /// </summary>
    private void InitDownloadMgr()
    {
        if (null != downloadMgr)
        {
            Destroy(downloadMgr.gameObject);
        }
        GameObject obj = Instantiate(downloadMgrPrefab);
        obj.transform.parent = transform;
        downloadMgr = obj.GetComponent<DownloadManager>();
    }

    /// <summary>
    /// Called from outside when downloading ends. It moves step 2 to step 3, so the next Update
    /// enters login.
    /// </summary>
    public static void InitDownloadMgrDone()
    {
        initingStep++;
    }

    #endregion

    /// <summary>
    /// Stops game time; calling it twice has no further effect.
    /// </summary>
    public static void Pause()
    {
        if (!isPause)
        {
            Time.timeScale = 0;
            isPause = true;
        }
    }

    /// <summary>
    /// Restores the combined speed rather than plain 1. For example, gameTimeScale 2 and
    /// slowTimeScale 0.5 give a timeScale of 1.
    /// </summary>
    public static void Resume()
    {
        if (isPause)
        {
            Time.timeScale = gameTimeScale * slowTimeScale;
            isPause = false;
        }
    }

    /// <summary>
    /// The effective speed is always the product of these two factors. SetGameSpeed changes only
    /// the first and SetGameSlow only the second.
    /// </summary>
    private static float gameTimeScale = 1;// 游戏正常加速 > 1
    private static float slowTimeScale = 1;// 游戏减速 < 1
    // 设置正常游戏速度(>1)
    public static void SetGameSpeed(float timeScale)
    {
        // Values below 1 are logged and ignored, so 0.5 leaves the speed unchanged; slowing down
        // belongs to SetGameSlow.
        if (timeScale < 1)
        {
            Debug.LogError("SetGameSpeed = " + timeScale);
            return;
        }
        gameTimeScale = timeScale;
        Time.timeScale = gameTimeScale * slowTimeScale;
    }

    // 游戏快速加速到原来的值
    public static void SetGameSlow(bool slow, float timeScale)
    {
        // When slow is true, values above 1 are logged and ignored; when slow is false, the factor
        // resets to 1. For example, speed 2 with slow 0.25 runs at 0.5, and turning slow off
        // returns it to 2.
        if (slow)
        {
            if (timeScale > 1)
            {
                Debug.LogError("SetGameSlow = " + timeScale);
                return;
            }
            slowTimeScale = timeScale;
        }
        else
        {
            slowTimeScale = 1;
        }
        Time.timeScale = gameTimeScale * slowTimeScale;
    }


    /// <summary>
    /// Used as start-up step 3. It switches to the login state and starts login type selection.
    /// </summary>
    public static void EnterLoginScene()
    {
        ChangeGameState(GameState.GS_LOGIN);
        LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
    }

    public void OpenGameNotice()
    {
        // The key string is hashed with Get16Md5Str and uppercased, then placed in the notice URL
        // with the game code and branch number; spaces are stripped afterwards.
        string HZGKey = "NOTICE_KEY_PLACEHOLDER";
        HZGKey = MUtils.Get16Md5Str(HZGKey);
        HZGKey = HZGKey.ToUpper();
        string url = string.Format(DownloadManager.loginServerInfo + "clientNotice.py?gameCode={0}&safeMd5={1}&clientBatch={2}",
            "1", HZGKey,DownloadManager.setting.branchNumber);
        url = url.Replace(" ", string.Empty);
        StartCoroutine(GetNotice(url.ToString()));
    }

    /// <summary>
    /// On a request error, only a log line is written. Otherwise the response text becomes the
    /// single parameter of the Announcement panel.
    /// </summary>
    public IEnumerator GetNotice(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log(www.url + "error is :" + www.error);
        }
        else
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("Announcement", new object[] { www.text});
        }
    }


    /// <summary>
    /// New players who have not finished the first wave go to that wave instead of the city.
    /// </summary>
    public static void EnterGame()
    {
        if (!BeginnersGuideLogic.IsNewbeWaveFinished())
        {
            BeginnersGuideLogic.EnterNewbeWave();
        }
        else
        {
            StartCityScene();
        }
    }

    /// <summary>
    /// Requests the arena list and queues ArenaPanel. In the city the panel opens right away
    /// without a load; anywhere else it stays pending while the arena state fast-loads.
    /// </summary>
    public static void StartArenaScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        ArenaDataCenter.RequestArenaList(true);
        Main.SetChangeScenePanel("ArenaPanel");

        if (IsInCity())
        {
            Main.OpenChangeScenePanel();
        }
        else
        {
            ChangeGameState(GameState.GS_ARENA);
            LoadingManager.GetInstance().FastLoad();
        }
    }

    /// <summary>
    /// A return with gotDebris false passes true as the panel's first parameter, and a return with
    /// gotDebris true passes false; a fresh entry passes no parameters.
    /// </summary>
    public static void StartOrnamentScene(bool isReturn = false, bool gotDebris = false)
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        if (isReturn)
        {
            Main.SetChangeScenePanel("OrnamentPickPanel", !gotDebris, null);
        }
        else
        {
            Main.SetChangeScenePanel("OrnamentPickPanel");
        }

        if (IsInCity())
        {
            Main.OpenChangeScenePanel();
        }
        else
        {
            ChangeGameState(GameState.GS_ORNAMENT);
            LoadingManager.GetInstance().FastLoad();
        }
    }


    /// <summary>
    /// Requests tower and embattle data before loading, so the requests are underway while
    /// InfiniteTower loads.
    /// </summary>
    public static void StartTowerScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        InfiniteTowerDataCenter.RequirestSeverData();
        ArenaDataCenter.RequestArenaEmbattle(true);
        ChangeGameState(GameState.GS_TOWER);
        LoadingManager.GetInstance().StartLoad("InfiniteTower");
    }

    public static void StartWarhighestScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }

        ChangeGameState(GameState.GS_WARHIGHEST);
        WarhighestCGMessage.CG_WarHighest_Enter(true);
        LoadingManager.GetInstance().StartLoad("EnhanceBattle");
    }

    /// <summary>
    /// Resets game speed to 1 first. Daily battles return to the city with DailyInstance queued.
    /// Other battles go to the level map with FbLevelUIPanel given the wave (Main.waveID when -1 is
    /// passed) and the arrow wave.
    /// </summary>
    public static void StartLevelMapScene(int waveID = -1, int arrowWaveID = -1)
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        SetGameSpeed(1);
        if (Main.battleType == BattleType.DAILY_BATTLE)
        {
            Main.SetChangeScenePanel("DailyInstance");
            ChangeGameState(GameState.GS_CITY);
            LoadingManager.GetInstance().StartLoad("City");
        }
        else
        {
            if (waveID == -1)
            {
                waveID = Main.waveID;
            }
            Main.SetChangeScenePanel("FbLevelUIPanel", waveID, arrowWaveID);
            ChangeGameState(GameState.GS_LEVELMAP);
            LoadingManager.GetInstance().FastLoad();
        }
    }

    /// <summary>
    /// Loads City only when not already in GS_CITY, so repeat calls from the city do nothing.
    /// </summary>
    public static void StartCityScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        if (curState != GameState.GS_CITY)
        {
            ChangeGameState(GameState.GS_CITY);
            LoadingManager.GetInstance().StartLoad("City");
        }
    }

    public static void StartBattleScene(BattleType type, int waveID)
    {

        //解决切换pve战斗（任务常见）的bug
        if (LoadingManager.IsLoading())
        {
            return;
        }

        // The state and wave change even if no battle template exists. levelID is waveID divided
        // by 100 with integer division, so wave 10203 gives level 102.
        ChangeGameState(GameState.GS_BATTLE_PVE);
        Main.waveID = waveID;
        Main.levelID = waveID / 100;
        Main.battleType = type;

        BattleFieldDataCenter.IsExistLevelInfo(Main.levelID);

        // The map loads, and isXtreme and gameMode are set from it, only when a template exists.
        BattleNormalSetVO battleVO = StaticDataCenter.GetBattleNormalTemplate(waveID);
        if (battleVO != null)
        {
            isXtreme = (BattleXtreme)battleVO.isXtreme;
            gameMode = (EBattleGameMode)battleVO.gameMode;
            LoadingManager.GetInstance().StartLoad(battleVO.mapID);
        }
    }

    /// <summary>
    /// Uses the same guard as StartCityScene: Club loads only when not already in GS_CLUB.
    /// </summary>
    public static void StartClubScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }

        if (curState != GameState.GS_CLUB)
        {
            ChangeGameState(GameState.GS_CLUB);
            LoadingManager.GetInstance().StartLoad("Club");
        }
    }

    /// <summary>
    /// Resets speed, requests battle status and queues ClubFbEntrancePanel, then fast-loads into
    /// the club battle state, where OpenChangeScenePanel uses the club panel manager.
    /// </summary>
    public static void StartClubBattleScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        SetGameSpeed(1);

        ClubBattleDataCenter.RequestBattleStatus();
        Main.SetChangeScenePanel("ClubFbEntrancePanel");

        ChangeGameState(GameState.GS_CLUB_BATTLE);

        LoadingManager.GetInstance().FastLoad();
    }

    /// <summary>
    /// Follows the same flow as StartBattleScene with battleType fixed to CLUB_BATTLE; nothing
    /// loads when the wave has no template.
    /// </summary>
    public static void StartClubPVEScene(int waveID)
    {

        //解决切换pve战斗（任务常见）的bug
        if (LoadingManager.IsLoading())
        {
            return;
        }

        ChangeGameState(GameState.GS_CLUB_PVE);
        Main.waveID = waveID;
        Main.levelID = waveID / 100;
        Main.battleType = BattleType.CLUB_BATTLE;
        BattleNormalSetVO battleVO = StaticDataCenter.GetBattleNormalTemplate(waveID);
        if (battleVO != null)
        {
            isXtreme = (BattleXtreme)battleVO.isXtreme;
            gameMode = (EBattleGameMode)battleVO.gameMode;
            LoadingManager.GetInstance().StartLoad(battleVO.mapID);
        }
    }

    /// <summary>
    /// Club boss and club PvP both load the PVPBattle scene; only curState tells them apart.
    /// </summary>
    public static void StartCLUB_BOSSScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        ChangeGameState(GameState.GS_CLUB_BOSS);
        LoadingManager.GetInstance().StartLoad("PVPBattle");
    }

    public static void StartClubPVPScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        ChangeGameState(GameState.GS_CLUB_PVP);
        LoadingManager.GetInstance().StartLoad("PVPBattle");
    }

    public static void StartMassPvpBattleScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }

        ChangeGameState(GameState.GS_MASS_PVP);
        LoadingManager.GetInstance().StartLoad("BattleMassPVP");
    }

    /// <summary>
    /// Here levelID is taken as given rather than derived from the wave. The map comes from
    /// WarhighestDataCenter.curEnterWaveData, but it is loaded only when the wave's battle template
    /// exists.
    /// </summary>
    public static void StartWarHighestPVEScene(int levelID, int waveID)
    {
        //解决切换pve战斗（任务常见）的bug
        if (LoadingManager.IsLoading())
        {
            return;
        }

        ChangeGameState(GameState.GS_WARHIGHEST_PVE);
        Main.waveID = waveID;
        Main.levelID = levelID;
        Main.battleType = BattleType.WARHIGHEST_BATTLE;

        // The helper heroes for this level are handed to HeroDataCenter before loading.
        List<HeroAttributeBean> heroBean = WarhighestDataCenter.GetHerolist(levelID);
        HeroDataCenter.SetHeroHelpListInWarhighest(heroBean);

        BattleNormalSetVO battleVO = StaticDataCenter.GetBattleNormalTemplate(waveID);
        
        if (battleVO != null)
        {
            isXtreme = (BattleXtreme)battleVO.isXtreme;
            gameMode = (EBattleGameMode)battleVO.gameMode;
            LoadingManager.GetInstance().StartLoad(WarhighestDataCenter.curEnterWaveData.mapId);
        }
    }

    public static void StartPvpBattleScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        ChangeGameState(GameState.GS_BATTLE_PVP);
        LoadingManager.GetInstance().StartLoad("PVPBattle");
    }

    /// <summary>
    /// Every scene change goes through here. Calling it with the current state makes prevState
    /// equal curState.
    /// </summary>
    private static void ChangeGameState(GameState gameState)
    {
        prevState = curState;
        curState = gameState;



        if (curState == GameState.GS_BATTLE_PVE)
        {
            Application.targetFrameRate = FPS_PVE;
        }
        else
        {
            Application.targetFrameRate = FPS_DEFAULT;
        }

        // Leaving the city saves the position of the draggable background. Assigning the Vector3
        // position sets w to 0, so w is then set to 1; with no drag instance, the earlier x, y and
        // z are kept but still marked as saved.
        if (prevState == GameState.GS_CITY)
        {
            if (UIScreenBackgroundDrag.instance != null)
            {
                preMainCityCameraPos = UIScreenBackgroundDrag.instance.transform.position;
            }
            preMainCityCameraPos.w = 1;
        }
    }

    public static bool IsInLogin()
    {
        return curState == GameState.GS_LOGIN;
    }

    public static bool IsInCity()
    {
        return curState == GameState.GS_CITY;
    }

    public static bool IsInLevelMap()
    {
        return curState == GameState.GS_LEVELMAP;
    }

    /// <summary>
    /// Counts PvE, PvP, club PvE, club PvP and WarHighest PvE as battle; club boss and mass PvP are
    /// not included.
    /// </summary>
    public static bool IsInBattle()
    {
        return curState == GameState.GS_BATTLE_PVE ||
            curState == GameState.GS_BATTLE_PVP ||
            curState == GameState.GS_CLUB_PVE ||
            curState == GameState.GS_CLUB_PVP ||
            curState == GameState.GS_WARHIGHEST_PVE;
    }
    public static bool IsInPveBattle()
    {
        return curState == GameState.GS_BATTLE_PVE ||
            curState == GameState.GS_CLUB_PVE ||
            curState == GameState.GS_WARHIGHEST_PVE;
    }
    public static bool IsInWarHighestPveBattle()
    {
        return curState == GameState.GS_WARHIGHEST_PVE;
    }
    public static bool IsInMassPVPBattle()
    {
        return curState == GameState.GS_MASS_PVP;
    }

    public static bool IsInClubPveBattle()
    {
        return curState == GameState.GS_CLUB_PVE;
    }
    public static bool IsInPvpBattle()
    {
        return curState == GameState.GS_BATTLE_PVP ||
            curState == GameState.GS_CLUB_PVP;
    }
    public static bool IsInClubBoss()
    {
        return curState == GameState.GS_CLUB_BOSS;
    }

    public static bool IsInClubBattle()
    {
        return curState == GameState.GS_CLUB_BATTLE;
    }

    public static bool IsInClub()
    {
        return curState == GameState.GS_CLUB;
    }

    public static bool IsInClubPvpBattle()
    {
        return curState == GameState.GS_CLUB_PVP;
    }

    public static bool IsInArena()
    {
        return curState == GameState.GS_ARENA;
    }

    public static bool IsInTower()
    {
        return curState == GameState.GS_TOWER;
    }

    public static bool IsInWarhighest()
    {
        return curState == GameState.GS_WARHIGHEST;
    }

    public static bool IsInOrnamentPic()
    {
        return curState == GameState.GS_ORNAMENT;
    }

    /// <summary>
    /// True in the arena, tower or ornament states; PreIsPVPCity checks the same three states
    /// against prevState.
    /// </summary>
    public static bool IsInPVPCity()
    {
        return Main.IsInArena() || Main.IsInTower() || Main.IsInOrnamentPic();
    }

    public static bool PreIsPVPCity()
    {
        return prevState == GameState.GS_ARENA || prevState == GameState.GS_TOWER || prevState == GameState.GS_ORNAMENT;
    }

    /// <summary>
    /// 根据情况创建所需的关卡管理器
    /// </summary>
    public void CreateLevelManager()
    {
        // Reuses the component already on levelManagerGo for the current state. City, arena,
        // ornament and level map share LevelManagerCity, so moving among them keeps one instance.
        // GetLevelManager has no case for GS_CLUB_BOSS, so that state always reaches the
        // AddComponent branch.
        Main.levelManager = GetLevelManager(curState);
        if (Main.levelManager == null)
        {
            switch (curState)
            {
                case GameState.GS_CITY:
                case GameState.GS_ARENA:
                case GameState.GS_ORNAMENT:
                case GameState.GS_LEVELMAP:
                    Main.levelManager = levelManagerGo.AddComponent<LevelManagerCity>();
                    break;
                case GameState.GS_BATTLE_PVE:
                case GameState.GS_CLUB_PVE:
                case GameState.GS_WARHIGHEST_PVE:
                    Main.levelManager = levelManagerGo.AddComponent<LevelManagerBattle>();
                    break;
                case GameState.GS_BATTLE_PVP:
                case GameState.GS_CLUB_PVP:
                case GameState.GS_CLUB_BOSS:
                    Main.levelManager = levelManagerGo.AddComponent<LevelManagerPVP>();
                    break;
                case GameState.GS_MASS_PVP:
                    Main.levelManager = levelManagerGo.AddComponent<LevelManagerMassPVP>();
                    break;
                case GameState.GS_TOWER:
                    Main.levelManager = levelManagerGo.AddComponent<LevelManagerInfiniteTower>();
                    break;
                case GameState.GS_WARHIGHEST:
                    Main.levelManager = levelManagerGo.AddComponent<LevelManagerWarhighest>();
                    break;
                case GameState.GS_CLUB:
                case GameState.GS_CLUB_BATTLE:
                    Main.levelManager = levelManagerGo.AddComponent<LevelManagerClub>();
                    break;
                case GameState.GS_LOGIN:
                    Main.levelManager = levelManagerGo.AddComponent<LevelManagerLogin>();
                    break;
            }
        }
        // InitUIPanel runs on both reused and newly added managers.
        Main.levelManager.InitUIPanel();
    }

    /// <summary>
    /// 销毁关卡管理器
    /// </summary>
    public void DestroyLevelManager()
    {
        // When the previous state shared the current manager, as in a move from city to arena,
        // that manager is released but kept.
        LevelManagerBase prevManager = Main.GetInstance().GetLevelManager(prevState);
        if (prevManager == Main.levelManager)
        {
            prevManager.Release(false);
        }
        // Every other level manager on the object is released and then removed, so only the
        // current one remains.
        LevelManagerBase[] managers = levelManagerGo.GetComponents<LevelManagerBase>();
        foreach (LevelManagerBase manager in managers)
        {
            if (manager != Main.levelManager)
            {
                manager.Release(false);
                Destroy(manager);
            }
        }
    }

    public static LevelManagerBase GetLevelManager()
    {
        return Main.levelManager;
    }

    /// <summary>
    /// Returns null when levelManagerGo is not set or the state has no case, such as GS_NONE or
    /// GS_CLUB_BOSS.
    /// </summary>
    public LevelManagerBase GetLevelManager(GameState gs)
    {
        if (null == levelManagerGo)
        {
            return null;
        }
        switch (gs)
        {
            case GameState.GS_CITY:
            case GameState.GS_ARENA:
            case GameState.GS_ORNAMENT:
            case GameState.GS_LEVELMAP:
                return levelManagerGo.GetComponent<LevelManagerCity>();
            case GameState.GS_BATTLE_PVE:
            case GameState.GS_CLUB_PVE:
            case GameState.GS_WARHIGHEST_PVE:
                return levelManagerGo.GetComponent<LevelManagerBattle>();
            case GameState.GS_BATTLE_PVP:
            case GameState.GS_CLUB_PVP:
                return levelManagerGo.GetComponent<LevelManagerPVP>();
            case GameState.GS_MASS_PVP:
                return levelManagerGo.GetComponent<LevelManagerMassPVP>();
            case GameState.GS_TOWER:
                return levelManagerGo.GetComponent<LevelManagerInfiniteTower>();
            case GameState.GS_WARHIGHEST:
                return levelManagerGo.GetComponent<LevelManagerWarhighest>();
            case GameState.GS_CLUB:
            case GameState.GS_CLUB_BATTLE:
                return levelManagerGo.GetComponent<LevelManagerClub>();
            case GameState.GS_LOGIN:
                return levelManagerGo.GetComponent<LevelManagerLogin>();
        }
        return null;
    }

    public void StartCoroutineShowJieSuan(GC_War_End_Msg msg)
    {
        StartCoroutine(ShowJieSuan(msg));
    }

    public IEnumerator ShowJieSuan(GC_War_End_Msg msg)
    {
        // WaitForSeconds counts scaled time, so the wait stretches while the game is slowed and
        // does not finish while it is paused. The panel then shows
        // BattleFieldDataCenter.battleJieSuanMsg, which is cleared afterwards.
        yield return new WaitForSeconds(2.0f);
        UIPanelManagerBattle.GetInstance().OpenPanel("FbJieSuanUIpanel", new object[] { BattleFieldDataCenter.battleJieSuanMsg });
        BattleFieldDataCenter.battleJieSuanMsg = null;
    }

    /// <summary>
    /// 退出游戏按钮
    /// </summary>
    public static void QuitGame()
    {
        // Sends the exit message before quitting.
        SystemCGMessage.CG_Sys_Exit(true);
        Application.Quit();
    }

    #region 最后清除玩家的数据

    /// <summary>
    /// Logs off the platform account, hides the flower panel, and clears network state along with
    /// every listed data center and notice pool. ReturnTOLogin calls it right after starting the
    /// Login load.
    /// </summary>
    private static void ClearLastUserData()
    {
		BasePlatform currentPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
		if (currentPlatformController != null)
		{
			currentPlatformController.pxPlatformLogoff();
		}
        UIPanelManagerGlobal.GetInstance().flowerPanel.gameObject.SetActive(false);
        NetService.ClearAllData();
        HeroDataCenter.Clear();
        TaskDataCenter.RemoveAllDatas();
        RoleDataCenter.RemoveAllDatas();
        BagDataCenter.RemoveAllData();
        BattleFieldDataCenter.RemoveAllDatas();
        ChargeDataCenter.RemoveAllDatas();
        MailDataCenter.RemoveAllDatas();
        OrnamentDataCenter.RemoveAllDatas();
        PvpDataCenter.RemoveAllDatas();
        TreasureDataCenter.RemoveAllDatas();
        WorldBossDataCenter.RemoveAllData();
        ArenaDataCenter.RemoveAllDatas();
        SignInLogic.RemoveAllDatas();
        DynamicDataCenter.RemoveAllData();
        DialogueLogic.RemoveCurrentData();
        DailyTaskDatacenter.RemoveAllData();
        OperationActivityDataCenter.RemoveAllData();
        ShareDataCenter.RemoveAllDatas();
        RedPointManager.GetInstance().RemoveAllData();
        ClubDataCenter.RemoveAllData();
        ClubRedPacketDataCenter.RemoveAllData();
        ClubBattleDataCenter.RemoveAllData();
        ClubShakeDiceDataCenter.RemoveAllData();
        SystemDataCenter.RemoveAllDatas();
        AppStoreCallBackMessage.GetInstance().RemoveAllData();
        UIPlayerHornPanel.playerNoticePoolLst.Clear();
        UISystemHornPanel.systemNoticePoolLst.Clear();

        InviteDataCenter.RemoveAllDatas();
        WarhighestDataCenter.RemoveAllDatas();
        ArtifactDataCenter.RemoveAllDatas();
        CompetitionDataCenter.RemoveAllData(true);
    }

    #endregion

    /// <summary>
    /// 点击“退出游戏”按钮返回到开始场景
    /// </summary>
    public void SendMessageCallReturnTOLogin()
    {
        // Instance entry point that calls ReturnTOLogin with both options off: no exit message
        // goes to the server, and the saved login is kept.
        ReturnTOLogin(false, false);
    }

    /// <summary>
    /// 点击“返回登录界面”按钮返回到开始场景
    /// </summary>
    public static void ReturnTOLogin(bool sendToServer = false, bool clearPreUser = false)
    {
        // Ignored while a load is running. With sendToServer set, the server is told of the exit
        // first.
        if (LoadingManager.IsLoading())
        {
            return;
        }
        if (sendToServer)
        {
            SystemCGMessage.CG_Sys_Exit(false);
        }
      
        ChangeGameState(GameState.GS_LOGIN);
        LoadingManager.GetInstance().StartLoad("Login");
        // User data is cleared in the same call, after the Login load has started.
        ClearLastUserData();
        // clearPreUser also wipes the saved login info.
        if (clearPreUser)
        {
            LoginManager.SetLoginInfo(false, string.Empty, string.Empty, string.Empty);
        }
    }

    public static void OnPlayerDataException()
    {
        // Logs the role name, so roleInfoData and its bean must exist here. The quit happens one
        // second later through Invoke, which finds ForceQuitAsDataException by name, so renaming
        // that method breaks it.
        Debug.LogErrorFormat("!!!!!!玩家\"{0}\"数据异常!!!!!!", RoleDataCenter.roleInfoData.roleInfoBean.name);
        _instance.Invoke("ForceQuitAsDataException", 1);
    }


    void ForceQuitAsDataException()
    {
        Debug.Log("Application.Quit");
        Application.Quit();
    }

    public void ReturnToCityScene()
    {
        // Instance wrapper around the static StartCityScene.
        StartCityScene();
    }

    void OnApplicationFocus(bool focusStatus)
    {
    }
}

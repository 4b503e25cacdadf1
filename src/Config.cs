/*
 * Holds client-wide settings as statics: feature switches, one fixed flag, the EmMarkPoint
 * numbering, relative request templates, resource limits and the EmPlatformType codes. Everything
 * is static and mutable except the readonly flag and the const platform codes, so any code can
 * change a switch at run time and every later reader sees the new value. The templates use
 * composite-format placeholders {0}, {1} and so on. Formatting one through String.Format with
 * fewer arguments than its highest index plus one throws FormatException.
 */
using FengBao_StaticData;
using UnityEngine;

public class Config
{
    public static bool useNewLoginUI = false; //使用新版的登陆界面
    /// <summary>
    /// Mutable static, off by default; a change at run time affects only code that reads it
    /// afterwards.
    /// </summary>
    public static bool OpenBugly = false;

    /// <summary>
    /// readonly, so it is fixed once the type is initialised, unlike the neighbouring switches.
    /// </summary>
    public static readonly bool ANALYSIS_NET_MESSAGE_ORDERLY = false;

    /// <summary>
    /// Values rise in the listed order, mostly 100 apart; LoadVersionFileEnd at 100350 sits between
    /// its Start at 100300 and CheckResource at 100400. Reusing a value would make two names
    /// compare equal.
    /// </summary>
    public enum EmMarkPoint : int
    {
        OpenGame = 100100,
        CheckUpdateAPPVersion = 100200,
        LoadVersionFileStart = 100300,
        LoadVersionFileEnd = 100350,
        CheckResource = 100400,
        DownloadRes = 100500,
        AfterDownLoad = 100600,
        ConnectCenterServerStart = 100700,
        ConnectCenterServerEnd = 100800,
        InitializeData = 100900,
        ShowLoginUI = 101000,
        ClickQuickLogin = 101100,
        ClickAccountLogin = 101200,
        ClickQuickLoginToRegister = 101300,
        ClickQuickLoginToContinue = 101400,
        ClickAccountUI_Login = 101500,
        ClickAccountUI_Login_successSend = 101600,
        ClickAccountUI_PhoneRegist = 101700,
        ClickAccountUI_PhoneRegist_successSend = 101800,
        ClickAccountUI_AccountRegist = 101900,
        ClickAccountUI_AccountRegist_successSend = 102000,
        loginCenterServerOK = 102100,
        loginCenterServerFail = 102200,
        OpenAnnouncement = 102300,
        CloseAnnouncement = 102400,
        ClickEnterGame = 102500,
        enterGameServerOK = 102600,
        enterGameServerFail = 102700,
    }

    //-----------------------------生成下列地址由config.cs 生成,请不要修改此处代码----------------------
	public static bool CHECKUPDATEWITHSERVER = true; //是否与服务器进行版本比较
	public static bool HD_VERSION = true; //true版本接受高清资源(游戏内部使用)
    public static bool USE_TEST_RECHARGE = true;//是否启用内购测试接口,false的情况，充值中心调用ios或android平台内购。 注意，仅是内购，并不控制支付宝笔(中部位置)

    /*登陆 密码找回 发送请求验证码 */
    public static string FindPasswordUrl = "/findPassWord.py?userName={0}&bindPhone={1}&identifyCode={2}&gameCode={3}&safeMd5={4}";
    /*登陆 密码找回 获取验证码 */
    public static string FindPasswordVarifyCodeUrl = "/findPassWordFetchIdentifyCode.py?userName={0}&bindPhone={1}&gameCode={2}&safeMd5={3}";
    /*登陆 登陆中心服务器 */
    public static string LoginCenterServerUrl = "/login.py?userName={0}&passWord={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
    /*登陆 普通手机注册 request验证码*/
    public static string RegistVarifyCodeUrl = "/registerFetchIdentifyCode.py?bindPhone={0}&gameCode={1}&safeMd5={2}";
    /*登陆 普通手机注册 提交验证码 */
    public static string PhoneRegisterIrl = "/phoneRegister.py?bindPhone={0}&identifyCode={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
    /*登陆 普通手机注册 提交验证码 */
    public static string newPhoneRegisterUrl = "/newPhoneRegister.py?bindPhone={0}&passWord={1}&identifyCode={2}&gameCode={3}&safeMd5={4}&serverShowEnum=2";
    /*登陆 普通账号注册 提交验证码  */
    public static string NormalRegistUrl = "/registered.py?userName={0}&passWord={1}&confirmPassWord={2}&gameCode={3}&safeMd5={4}&bindPhone={5}&serverShowEnum=2";
    /*登陆 SDK登陆服务器 */
    public static string SDKLoginServerUrl = "{0}?sdkUin={1}&sdkToken={2}&gameCode={3}&safeMd5={4}&serverShowEnum=2";
    /*登陆 从登陆中心服务器获得 快速登陆 是否有将ios的安全验证码进行md5加密 */
    public static string QuickerLoginServerUrl = "newQuickerData.py?IDFA={0}&IDFV={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
    /*登陆 游戏标记激活 */
    public static string ActiveGameMarkPointUrl = "activeIDFA.py?gameCode={0}&appId={1}&sdkEnum={2}&adSpreadChannel={3}&serverId={4}&appType={5}&deviceIDFA={6}&deviceIDFV={7}&deviceIMEI={8}&deviceMac={9}&deviceModel={10}&deviceOS={11}&clientVersion={12}&safeMd5={13}";
    /*登陆 游戏 真正登入服务器 */
    public static string LoginGameServerUrl = "{0}:{1}/checkLogin?uid={2}&usercode={3}&serviceId={4}&appId={5}&sdkEnum={6}&adSpreadChannel={7}&appType={8}&deviceIDFA={9}&deviceIDFV={10}&deviceIMEI={11}&deviceMac={12}&deviceModel={13}&deviceOS={14}&clientVersion={15}&serverId={16}";
    /*登陆 常规消息请求 */
    public static string GameServerSendMsgUrl = "{0}:{1}/hr?uid={2}";
    /*登陆 异常记录的链接 */
    public static string ExceptionMarkUrl = "{0}/exceptionInfo.py?gameCode={1}&deviceCode={2}&roleId={3}&roleName={4}&exceptionInfo={5}&exceptionLv={6}&version={7}&platform={8}&device={9}&serverId={10}";
    /*登陆 标记点*/
    public static string StartGameMarkPointUrl = "flowUser.py?gameCode={0}&appId={1}&sdkEnum={2}&adSpreadChannel={3}&serverId={4}&appType={5}&deviceIDFA={6}&deviceIDFV={7}&deviceIMEI={8}&deviceMac={9}&deviceModel={10}&deviceOS={11}&clientVersion={12}&monitorPoint={13}";
    /*网络 消息处理时间超时 */
    public static string MsgHandleTimeUrl = "{0}/clientTimeout.py?gameCode={1}&serverId={2}&humanId={3}&version={4}&serialId={5}&msgId={6}&costTime={7}&sendTime={8}&recvTime={9}&minCostTime={10}&sendTimes={11}&uniqueId={12}&finalTime={13}";
    //------------------------------------生成代码到此结束---------------------------------------------------

    public static int limitMemory = 600;
    /// <summary>
    /// Like limitMemory, this is a plain mutable int whose unit the code here does not state.
    /// </summary>
    public static int limitProcessorCount = 2;

    /// <summary>
    /// Main.platformType values (ints, compared with and without a cast). 0 is the plain build with
    /// no platform SDK. 8, 24 and 31 are the numbers the code tests for the App Store recharge, the
    /// ZhangQu SDK and QuickSDK; the others are numbers no literal in the code uses.
    /// </summary>
    public static class EmPlatformType
    {
        /// <summary>
        /// These are const, so the compiler copies each value into every caller, and changing one
        /// needs those callers rebuilt.
        /// </summary>
        public const int UC_PLATFORM = 1;
        public const int QIHOO = 2;
        public const int AppStoreGameIOS = 8;
        public const int EFUN = 20;
        public const int EFUN_THAILAND = 21;
        public const int TEN_CENT_MY = 22;
        public const int ZHANGQU = 24;
        public const int JuHeSdk = 25;
        public const int TWQUICKSDK = 31;
    }
}

/// <summary>
/// Static settings. inited, initRetryTimes and logined are runtime state rather than configuration.
/// </summary>
public static class IGAWorksConfig {

	//必要的字段
	public static int cpid = 0;
	//游戏应用的应用ID
	public static int gameid = 0;
	//服务器ID
	public static int serverid = 0;
	//服务器名
	public static string servername = "正式服";
	//打印调试信息
	public static bool debugMode = false;
	//择是否支持用户查询充值历史
	public static bool enablePayHistory = false;
	//游戏中带注销按钮,用于注销当前帐号
	public static bool enableLogout = false;
	//设置SDK是否初始化成功过
	public static bool inited = false;
	public static int initRetryTimes = 0;
	//设置是否成功登录过
	public static bool logined = false;
	//设置日志输出级别
	public static int logLevel = IGAWorksConstants.LOGLEVEL_DEBUG;
	//设置游戏屏幕方向, 可选范围为 SCREEN_ORIENTATION_PORTRAIT, SCREEN_ORIENTATION_LANDSCAPE
	public static int orientation = IGAWorksConstants.ORIENTATION_LANDSCAPE;
	//设置登陆界面样式(USE_WIDGET, USE_STANDARD), 可选范围为 USE_WIDGET, USE_STANDARD。默认登录界面对全部样式都展示，要使用自定义样式必须先进行个性化定制。
	//进行 widget 自定义样式设置请先参考customlogin.python联系技术支持人员。进行 standard 自定义样式设置请先参考customloginv2.python联系技术支持人员。
	public static int loginUISwitch = IGAWorksConstants.USE_WIDGET;

	/// <summary>
	/// Three format slots, filled in order for sdkToken, gameCode and safeMd5.
	/// </summary>
	public static string loginMethod = "loginAndroidUC.py?sdkToken={0}&gameCode={1}&safeMd5={2}";
}

/*
 * Static entry point that forwards game actions to static methods of one fixed Java class through
 * a single shared bridge. Every call is fire-and-forget with no result. Pay and OpenKefu read the
 * role name and key from RoleDataCenter, so role data must already be loaded.
 */
using UnityEngine;

public class EFUNFUNGameSDK
{
	//地址
	private const string EFUNFUN_SDK_JAVA_CLASS = "com.dratavo.fblx.efunfun.EFUNFUNGameSdk";
	
	//桥接类
	private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge(EFUNFUN_SDK_JAVA_CLASS);
	
	/// <summary>
	/// Holds at most one pending share callback. A second Share overwrites the first.
	/// </summary>
	private static CommonDefine.voidfunc sendMessageCallback = null;

    /// <summary>
    /// callback调用完了以后，会把sendMessageCallback reset为null，这也是判断调用结束的标志
    /// </summary>
    public static void SendMessageSuccesCallback()
    {
		if (sendMessageCallback != null)
		{
			sendMessageCallback();
		}
		// Reached only if the callback returns normally. If it throws, the field keeps the
		// callback.
		sendMessageCallback = null;
	}
	
	public static void UserLogin()
	{
        Debug.Log("UserLogin");
		//调用安卓平台代码
		bridge.CallMethodReturnVoid("UserLogin");
		
	}
	
	public static void GameServerLogin()
	{
		bridge.CallMethodReturnVoid("GameServerLogin");
	}
    /// <summary>
    /// 切换账户
    /// </summary>
    public static void SwitchAccount()
    {
        Debug.Log("SwitchAccount");
        //调用安卓平台代码
        bridge.CallMethodReturnVoid("SwitchAccount");
    }

	
	public static void Pay()
	{
		string rolename = RoleDataCenter.roleInfoData.roleInfoBean.name;
		// roleKey is passed as the second argument. The order (name, then key) must match the Java
		// method's parameters.
		string userId = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
		//调用安卓平台代码
		bridge.CallMethodReturnVoid("Pay", rolename,userId);
	}
	
	public static void OpenKefu()
	{
		string rolename = RoleDataCenter.roleInfoData.roleInfoBean.name;
		bridge.CallMethodReturnVoid("CSCenter", rolename);
	}
	
	public static void Share(string title, string description, string link, string picUrl, CommonDefine.voidfunc callback)
	{
		sendMessageCallback = callback;
		
		// The Java side receives title, description, link and picUrl in that order.
		bridge.CallMethodReturnVoid("FBShare", title,description,link, picUrl);

		//忽略了是否分享成功这个异步的结果，假设为已经成功了！ 
		SendMessageSuccesCallback();
    }

    public static void DetectUserInfo()
    {
    }
	
    public static void BindVisitor()
    {
        bridge.CallMethodReturnVoid("BindVisitor");   
    }

    public static bool IsVisitor()
    {
        return false;
    }
	
	public static void ServerList()
	{
		bridge.CallMethodReturnVoid("ServerList");
	}
}

/*
 * Sends text or link messages through a bridge to a Java class and passes the success back to the
 * caller. WeiXinUtil is a singleton created on first use, and it stores the caller's callback
 * before each send. The method on WeiXinCallback forwards a success to the singleton, which runs
 * the stored callback and then clears it. Only one pending callback is kept, so a second send
 * before success replaces the first.
 */
using UnityEngine;
public class WeiXinCallback : MonoBehaviour
{
	public void ONSendWeiXinMessageSuccesCallback()
	{
		WeiXinUtil.GetInstance().SendMessageSuccesCallback();
	}
}

public class WeiXinUtil
{
	public enum SceneType
	{
		WXSceneSession  = 0,        /**< 聊天界面    */
		WXSceneTimeline = 1,        /**< 朋友圈      */
		WXSceneFavorite = 2,        /**< 收藏       */
	}
	private CommonDefine.voidfunc sendMessageCallback;
	private static WeiXinUtil _instance;

	private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge("com.dratavo.fblx.WeiXinUtil");

	public static WeiXinUtil GetInstance()
	{
		if (_instance == null)
		{
			_instance = new WeiXinUtil();
		}
		return _instance;
	}
	
	public void SendMessageSuccesCallback()
	{
		sendMessageCallback();
		// Clearing the field after the call stops the singleton from holding the caller's delegate
		// past one success.
		sendMessageCallback = null;
	}

	public void SendTextMessage(string content,SceneType type,CommonDefine.voidfunc callback)
	{
		sendMessageCallback = callback;
		// The scene is passed as its int value, for example WXSceneTimeline as 1.
		bridge.CallMethodReturnVoid("SendTextMessage", new object []{content,(int)type});
	}

	public void SendLinkMessage(string title, string description, string link,SceneType type,CommonDefine.voidfunc callback)
	{
		sendMessageCallback = callback;
		// The three fields are joined into one string split by '#'. For example, title "A",
		// description "B" and link "C" give "A#B#C".
		string content = string.Format("{0}#{1}#{2}",title,description,link);
		bridge.CallMethodReturnVoid("SendLinkMessage", new object []{content,(int)type});
	}
 
}

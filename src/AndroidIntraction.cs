/*
 * Static bridges from Unity to Java classes in the Android layer: each opens the named Java class,
 * calls one static method, and falls back to a local value or a log line when Unity raises a
 * UnityException.
 */
using UnityEngine;
 

public class AndroidIntraction : MonoBehaviour {  
	private const string SDK_JAVA_CLASS = "com.dratavo.fblx.GetPlatformTypeHandler";
    private const string SDK_COPY_JAVA_CLASS = "com.dratavo.fblx.PlatformGameSDK";
    private const string SDK_JAVA_UTIL_CLASS = "com.dratavo.fblx.common.Utils";
    /// <summary>
    /// 获取当前渠道类型
    /// </summary>
	public static int getPlatformType(){
 
	    try {
	        print("Unity3D getPlatformType calling...");
            using (AndroidJavaClass jcls = new AndroidJavaClass(SDK_JAVA_CLASS))
            {
                return jcls.CallStatic<int>("getPlatformType");
            }
	    }
	    catch (UnityException)
	    {
	        // Fallback used when the Java lookup or call fails, so callers get Main.platformType
	        // rather than an exception.
	        return Main.platformType;
	    }
        
	}

    public static string getMacAddress()
    {
        try
        {
            print("Unity3D getMacAddress calling...");
            using (AndroidJavaClass jcls = new AndroidJavaClass(SDK_JAVA_UTIL_CLASS))
            {
                return jcls.CallStatic<string>("getPhoneMAC");
            }
        }
        catch (UnityException)
        {
            // A failed call yields an empty string instead of an exception.
            return string.Empty;
        }
    }

    public static void CopyText(params object[] args)
    {
        try
        {
            print("Unity3D CopyText calling...");
            using (AndroidJavaClass jcls = new AndroidJavaClass(SDK_COPY_JAVA_CLASS))
            {
                // args are forwarded unchanged as the Java method's parameters; any UnityException
                // is only logged.
                jcls.CallStatic("SDKCopy", args);
            }
        }
        catch (UnityException)
        {
            Debug.Log("Unity3D CopyText ERROR");
        }
    }
}

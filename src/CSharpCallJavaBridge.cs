/*
 * Calls static methods on one Java class through Unity's JNI wrapper. Each call opens a new
 * AndroidJavaClass handle for the stored class name and disposes it when the call returns.
 */
using UnityEngine;

public class CSharpCallJavaBridge
{
	//java class name
	private string javaClassNameStr;
	
	public CSharpCallJavaBridge(string javaClassName)
	{
		this.javaClassNameStr = javaClassName;
	}
	
	public void CallMethodReturnVoid(string apiName, params object[] args)
    {
        using (AndroidJavaClass n = new AndroidJavaClass(this.javaClassNameStr))
        {
            n.CallStatic(apiName, args);
        }
    }
    /// <summary>
    /// Unlike CallMethodReturnVoid, this catches UnityException. A real zero result and a failed
    /// call therefore both come back as 0.
    /// </summary>
    public int CallMethodReturnInt(string apiName, params object[] args)
    {
        try
        {
            using (AndroidJavaClass n = new AndroidJavaClass(this.javaClassNameStr))
            {
                return n.CallStatic<int>(apiName, args);
            }
        }
        catch (UnityException)
        {
            return 0;
        }
    }
}

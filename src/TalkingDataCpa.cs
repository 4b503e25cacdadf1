/*
 * Static entry points for a channel id, an account or a role name, with a bridge to a Java class
 * created once when the class is first used.
 */
using UnityEngine;

public class TalkingDataCpa {

	private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge("com.dratavo.fblx.TalkingDataCpa");

	public static void Init(string channelId)
	{
	}

	public static void RegisterAccount(string account)
	{
	}

	public static void LoginAccount(string account)
	{
	}

	public static void CreateRole(string roleName)
	{
	}
}

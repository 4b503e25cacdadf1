/*
 * Logging for the Unity console, filtered by category. On Awake the component stores itself in the
 * static instance field. The loggers that take a level compare it with that instance's threshold
 * fields, so a TDDebug must have woken before they are called. The loggers without a level check
 * private static switches instead. Any message that passes goes to Log, which picks the console
 * call and adds the title and game time.
 */
using UnityEngine;

public class TDDebug : MonoBehaviour {
	public const bool SHOWDEBUG = true;
	
	public bool freeSkill;
	/// <summary>
	/// This is the threshold for LogT. A message passes when its level's enum value is at or below
	/// this one, so the order of DebugLevel decides which levels count as more detailed.
	/// </summary>
	public DebugLevel debugT = DebugLevel.Info;
	/// <summary>
	/// This field and the ones below it start at the enum's zero value, unlike debugT. Until the
	/// inspector changes them, only levels whose value is not above zero pass.
	/// </summary>
	public DebugLevel debugNet;
	public DebugLevel debugAI;
	public DebugLevel debugPVP;
	public DebugLevel debugPVE;
	public DebugLevel debugSound;
    public DebugLevel debugNewGuide;
    public DebugLevel debugLoad;

	/// <summary>
	/// These switches are for the loggers that take no level. All of them start false, and being
	/// private static, they can only be changed from inside this class.
	/// </summary>
	private static bool debugUI = false;
	private static bool debugAttack;
	private static bool debugSkill;
	private static bool debugEffect;
	private static bool debugPath;
	private static bool debugTask;
	private static bool debugXcode;
	private static bool debugClub;
    private static bool debugLogin;
	private static bool debugXiaoLaBa;

	/// <summary>
	/// Awake sets this field, and the level-based loggers read it. Calling them before any TDDebug
	/// has woken throws a NullReferenceException. If several TDDebug components wake, the last one
	/// is kept.
	/// </summary>
	public static TDDebug instance;

	private void Awake() {
		instance = this;
	}

	public static void LogT(object text,DebugLevel level=DebugLevel.Info)
	{
		// For example, with debugT at Info, an Info message is logged and a level whose value is
		// above Info is dropped.
		if (level <= instance.debugT) {
			Log("T", text, level);
		}
	}

	public static void LogNet(object text,DebugLevel level=DebugLevel.Info)
	{
		if (level <= instance.debugNet) {
			Log("NET", text, level);
		}
	}

	public static void LogAI(object text,DebugLevel level=DebugLevel.Info)
	{
		if (level <= instance.debugAI) {
			Log("AI", text, level);
		}
	}

	public static void LogPVP(object text,DebugLevel level=DebugLevel.Info)
	{
		if (level <= instance.debugPVP) {
			Log("PVP", text, level);
		}
	}

	public static void LogPVE(object text,DebugLevel level=DebugLevel.Info)
	{
		if (level <= instance.debugPVE) {
			Log("PVE", text, level);
		}
	}

	public static void LogSound(string text,DebugLevel level=DebugLevel.Info)
	{
		if (level <= instance.debugSound) {
			Log("Sound", text, level);
		}
	}

    public static void LogNewGuide(object text, DebugLevel level = DebugLevel.Info)
    {
        if (level <= instance.debugNewGuide)
        {
            Log("Guide", text, level);
        }
    }

    public static void LogLoad(object text, DebugLevel level = DebugLevel.Info)
    {
        if (level <= instance.debugLoad)
        {
            Log("Load", text, level);
        }
    }

	/// <summary>
	/// Error goes to LogError, Warning to LogWarning, every other level to Log. Time.time is
	/// right-aligned in six places with two decimals, e.g. "NET" at 12.3456 s gives "[NET]   12.35
	/// text".
	/// </summary>
	public static void Log(string title, object text, DebugLevel level)
	{
		if (level == DebugLevel.Error)
			Debug.LogError(string.Format ("[{0}]  {1,6:N2}  {2}", title, Time.time, text));
		else if (level == DebugLevel.Warning)
			Debug.LogWarning(string.Format ("[{0}]  {1,6:N2}  {2}", title, Time.time, text));
		else
			Debug.Log(string.Format ("[{0}]  {1,6:N2}  {2}", title, Time.time, text));
	}

	/// <summary>
	/// Loggers from here down take no level argument of their own. When their switch is on, they
	/// always write at Info.
	/// </summary>
	public static void LogClub(object text)
	{
		if (debugClub) Log("CLUB", text,DebugLevel.Info);
	}

	public static void LogUI(object text) 
	{
		if (debugUI) Log("UI", text,DebugLevel.Info);
	}

	public static void LogAttack(object text) 
	{
		if (debugAttack) Log("Attack", text,DebugLevel.Info);
	}
	
	public static void LogSkill(object text)
	{
		if (debugSkill) Log("Skill", text,DebugLevel.Info);
	}
	
	public static void LogEffect(object text)
	{
		if (debugEffect) Log("Effect", text,DebugLevel.Info);
	}
	
	public static void LogPath(object text)
	{
		if (debugPath) Log("Path", text,DebugLevel.Info);
	}
	
	public static void LogTask(string text)
	{
		if (debugTask) Log("Task", text,DebugLevel.Info);
	}

	public static void LogXcode(object text)
	{
		if (debugXcode) Log("Xcode", text,DebugLevel.Info);
	}

    public static void LogLogin(string text)
    {
        if(debugLogin) Log("Login", text,DebugLevel.Info);
    }

	public static void LogXiaoLaba(object text,DebugLevel level=DebugLevel.Info)
	{
		if(debugXiaoLaBa) Log("XiaoLaBa", text,DebugLevel.Info);
	}
}

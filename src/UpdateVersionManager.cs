/*
 * Checks whether the installed app is older than the version the server reports and, if so, pauses
 * the game and shows an update panel. SetUpdateInfo stores the server's data and makes the check.
 * The panel's buttons either open the download URL or leave, and both choices quit the app.
 */
using UnityEngine;

/// <summary>
/// 应用程序升级
/// </summary>
public class UpdateVersionManager : MonoBehaviour
{
	/// <summary>
	/// Values for updateState: it starts at no state, and the panel buttons set it to update or
	/// cancel.
	/// </summary>
	private const int UPDATE_NOSTATE = 0;//没有选择过状态
	private const int UPDATE_UPDATESTATE = 1;//确定更新状态
	private const int UPDATE_CANCELSTATE = 2;//取消更新状态

	public static string appVersion;//当前重线上获取的跟新应用
	public static bool forceUpdate;//是否强制更新
	public static string forceUpdateDesc;//强制更新描述
	public static string packageSize;//包的大小
	private static string downloadPackageUrl;//更新包的下载地址


	private static UpdateVersionManager instance;

	public static int updateState = UPDATE_NOSTATE;

	public static UpdateVersionManager GetInstance()
	{
		return instance;
	}

	private void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Always sets forceUpdate to true. It opens the panel only when CheckIfAppShouldUpdate agrees,
	/// and the no-Wi-Fi text also shows the package size. It returns whether an update is needed.
	/// </summary>
	public bool SetUpdateInfo(string version,string size,string downloadUrl,string desc)
	{
		appVersion = version;
		forceUpdate = true;
		packageSize = size;
		downloadPackageUrl = downloadUrl;
		forceUpdateDesc = desc;
		bool needUpdateVersion = CheckIfAppShouldUpdate();	
		if (needUpdateVersion)
		{
			Main.Pause();
			if (MUtils.HaveWifi())
			{
				UIPanelManagerGlobal.GetInstance().OpenPanel("UIUpdateVersionPanel", string.Format(StormLocalization.GetGULK("UpdateVersion_Wifi_Des"), appVersion,forceUpdateDesc), 
			    	gameObject, "UpdateNewVersion", "CancelUpdateNewVersion");
			}
			else
			{
				UIPanelManagerGlobal.GetInstance().OpenPanel("UIUpdateVersionPanel", 
			    	string.Format(StormLocalization.GetGULK("UpdateVersion_No_Wifi_Des"), packageSize, appVersion,forceUpdateDesc), 
			    	gameObject, "UpdateNewVersion", "CancelUpdateNewVersion");
			}
		}
		return needUpdateVersion;
	}
	public void SetLoadPackageSize(string size,string downloadUrl)
	{

	}

	public bool IsChoosedUpdateState()
	{
		return updateState != UPDATE_NOSTATE;
	}

	public bool ChoosedUpdate()
	{
		if (updateState == UPDATE_UPDATESTATE)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Records the choice, opens the stored package URL and quits.
	/// </summary>
	private void UpdateNewVersion()
	{
		updateState = UPDATE_UPDATESTATE;
        UnityEngine.Application.OpenURL(downloadPackageUrl);
        UnityEngine.Application.Quit();
	}
	private void CancelUpdateNewVersion()
	{
		updateState = UPDATE_CANCELSTATE;
		Application.Quit();
	}

	/// <summary>
	/// Compares the dot-separated numbers from left to right, and the first difference decides. For
	/// example, local "1.2.3" against online "1.3" is true at the second part, while "1.2" against
	/// "1.2.1" compares only two parts and returns false. Versions with one part return false, and
	/// a part that is not a number makes int.Parse throw.
	/// </summary>
	public bool CheckIfAppShouldUpdate()
	{
		if (string.IsNullOrEmpty(appVersion))
		{
			return false;
		}
		if (Main.GetInstance() != null && !string.IsNullOrEmpty(Main.GetInstance().BundleVersion))
		{
			string[] strNum = Main.GetInstance().BundleVersion.Split('.');
			string[] curVersion = appVersion.Split('.');
			
			if (strNum.Length > 1 && curVersion.Length > 1)
			{
				int count = Mathf.Min(strNum.Length, curVersion.Length);
				for (int j = 0; j < count; j++)
				{
					int localNum = int.Parse(strNum[j]);
					int onlineNum = int.Parse(curVersion[j]);
					if (localNum < onlineNum)
					{
						return true;
					}
					if (localNum > onlineNum)
					{
						return false;
					}
				}
			}	
		}			
		return false;
	}
}

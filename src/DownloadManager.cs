/*
 * Runs the client's startup as a numbered state machine. SetState stores the state in the static
 * state field, resets step to 0 and does one-time entry work, and Update calls a handler for the
 * current state every frame. A handler raises step when it starts an asynchronous job, and the
 * job's callback (usually CallBackLoadDone) raises it again, so odd steps mean waiting and the
 * handler acts on the next even step. The normal path is 11, then 1 (settings and server list), 9
 * (app version), 2 (local version files), 6 (resource check), optionally 7 (download), 4 (game
 * server list), 8 (language and static data) and finally 10. Server replies are
 * semicolon-separated text fetched by GET, and their fields fill static server fields that later
 * requests read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DownloadManager : MonoBehaviour
{
	// The one state number the STATE_ constants leave free.
	public static class DownloadState { public const int NET_ERROR = 3; }

	/// <summary>
	/// Current stage, one of the STATE_ values. SetState and Update have no case for 0, 3 or 5, so
	/// in those states nothing runs each frame until SetState is called again.
	/// </summary>
	[HideInInspector]
	public static int state;

	/// <summary>
	/// Progress inside the current state, reset to 0 by each SetState. A callback that lands after
	/// the state has changed raises the new state's step instead.
	/// </summary>
	private int step;

	/// <summary>
	/// Filled by LoadSettingDone, and state 1 waits in Update until it is non-null. Because it is
	/// static it stays set across a retry, so a repeated state 1 can send its request before the
	/// setting file is read again.
	/// </summary>
	public static SettingTemplateVO setting;

	public static string AppId = string.Empty;

	public const int STATE_NONE = 0;

	public const int STATE_DOWNLOADSERVERURL = 1;

	public const int STATE_LOADVERSIONFILE = 2;

	public const int STATE_CONNECT = 4;

	public const int STATE_CHECK_DATA = 5;

	public const int STATE_CHECKDOWNLOAD = 6;

	public const int STATE_DOWNLOAD = 7;

	public const int STATE_INITIALIZE = 8;

	public const int STATE_UPDATEVERSION = 9;

	public const int STATE_PREENTERGAME = 10;

	public const int STATE_LOADGAMEUPDATELANGUAGE = 11;

	public const int STATE_LOADGAMEAGREEMENTLEFT = 12;

	public const int STATE_LOADGAMEAGREEMENTRIGHT = 13;

	public const string gameCode = "1";

	/// <summary>
	/// Appended after the branch and gameCode before hashing, to sign both server list requests.
	/// </summary>
	public const string key = "YOUR_SIGN_KEY";

	public static string statisticianServer;

	public static bool resourceUpdated_language = false;

	public static DownloadManager instance = null;

	public static bool isNormalRecharge = true;

	public static string TalkingDataPluginId = "0";

	public static string JuheIosAppId = "0";

	public static string loginServerInfo = string.Empty;

	public static string resouceServer = string.Empty;

	/// <summary>
	/// Branch value used until field 4 of a successful server reply replaces it.
	/// </summary>
	public static string resoruceBanch = "WAN2.5.0_00000_00001";

	public static DownloadManager GetIntance()
	{
		return instance;
	}

	private void Awake()
	{
		// The last instance to wake replaces any earlier one, and GetIntance returns it.
		instance = this;
	}

	private void Start()
	{
		UILoadingPanel.Show(false);
		// Language for the update screens loads first, and its callback checks device support
		// before moving to state 1.
		SetState(11);
	}

	public void SetState(int newState)
	{
		state = newState;
		// Resetting step here lets each Update handler begin at its first case.
		step = 0;
		TDDebug.LogLoad("DownloadManager State=" + state, DebugLevel.Info);
		switch (state)
		{
		case 1:
			// The coroutine's callback fills setting, and Update keeps state 1 idle until then.
			StartCoroutine(LoadSetting(LoadSettingDone));
			UILoadingPanel.SetText(StormLocalization.GetGULK("LoadServerInfo"), null);
			break;
		case 2:
			UILoadingPanel.SetText(StormLocalization.GetGULK("CheckNativeResource"), null);
			break;
		case 4:
			UILoadingPanel.SetText(StormLocalization.GetGULK("ConnectToServer"), null);
			break;
		case 6:
			UILoadingPanel.SetText(StormLocalization.GetGULK("CheckResourceUpdate"), null);
			break;
		case 7:
			Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.DownloadRes);
			UILoadingPanel.SetText(StormLocalization.GetGULK("DownloadUpdate"), null);
			UILoadingPanel.ShowDownload(ResourceManager.downloadSizeCur, ResourceManager.downloadSizeTotal);
			break;
		case 9:
			Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.CheckUpdateAPPVersion);
			break;
		case 8:
			Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.InitializeData);
			UILoadingPanel.UpdateLoadingPercent(100f, 100f);
			UILoadingPanel.SetText(StormLocalization.GetGULK("LoadData"), null);
			break;
		case 10:
			UILoadingPanel.HideDownload();
			UILoadingPanel.Hide();
			// A player who is already logged in goes straight to the game server; otherwise
			// control returns to Main.
			if (LoginManager.curLoginState == LoginState.LS_LOGIN_SUCCESS)
			{
				LoginManager.GetInstance().LoginGameServer();
			}
			else
			{
				Main.InitDownloadMgrDone();
			}
			break;
		case 11:
			StormLocalization.GetInstance().LoadGameUpdateLanguageAsset(LoadGameUpdateLanguageDone);
			break;
		case 12:
			StormLocalization.GetInstance().LoadGameAgreementLeftAsset(LoadGameAgreementLeftDone);
			break;
		case 13:
			StormLocalization.GetInstance().LoadGameAgreementRightAsset(LoadGameAgreementRightDone);
			break;
		}
	}

	private void Update()
	{
		// A time scale of zero pauses the whole flow. Coroutine callbacks can still raise step,
		// and the handlers see the new value once time resumes.
		if (Time.timeScale == 0f)
		{
			return;
		}
		switch (state)
		{
		case 1:
			// The server request is built from setting, so this handler waits for LoadSettingDone.
			if (setting != null)
			{
				UpdateDownLoadServerUrl();
			}
			break;
		case 9:
			UpdateVersion();
			break;
		case 2:
			UpdateLoadVersionFile();
			break;
		case 4:
			UpdateConnect();
			break;
		case 6:
			UpdateCheckDownLoad();
			break;
		case 7:
			UpdateDownload();
			break;
		case 8:
			UpdateInitialize();
			break;
		}
	}

	/// <summary>
	/// On an error this only logs, so the callback never runs and state 1 keeps waiting.
	/// </summary>
	public IEnumerator LoadSetting(RequestServerByteCallBack callBack)
	{
		WWW w = new WWW(AssetBundlePath.GetSettingAssetPath());
		yield return w;
		if (string.IsNullOrEmpty(w.error))
		{
			callBack(w.bytes);
		}
		else
		{
			Debug.LogError(w.error);
		}
	}

	private void LoadSettingDone(byte[] settingAssets)
	{
		setting = new SettingTemplateVO();
		ByteReader byteReader = new ByteReader(settingAssets);
		Dictionary<string, string> dictionary = byteReader.ReadDictionary();
		string value;
		dictionary.TryGetValue("settingID", out value);
		string value2;
		string value3;
		string value4;
		string value5;
		// On JuHeSdk the branch becomes service id, "_" and bundle version; for example, id 12 and
		// version 2.5 give 12_2.5. An empty id falls back to the file's branchNumber.
		if (Main.platformType == Config.EmPlatformType.JuHeSdk)
		{
			string serviceId = ZhangQuGameSdk.getServiceId();
			if (!string.IsNullOrEmpty(serviceId))
			{
				setting.branchNumber = serviceId + "_" + Main.GetInstance().BundleVersion;
			}
			else
			{
				dictionary.TryGetValue("branchNumber", out setting.branchNumber);
			}
		}
		else
		{
			dictionary.TryGetValue("branchNumber", out setting.branchNumber);
		}
		dictionary.TryGetValue("centerServerAddress", out setting.centerServerAddress);
		dictionary.TryGetValue("regionID", out value2);
		dictionary.TryGetValue("AppID", out value3);
		dictionary.TryGetValue("TalkingDataPluginId", out value4);
		dictionary.TryGetValue("JuheIosAppId", out value5);
		// Missing or empty entries default to settingID 1 and regionID 0, and a non-numeric entry
		// makes int.Parse throw.
		setting.settingID = ((!string.IsNullOrEmpty(value)) ? int.Parse(value) : 1);
		setting.regionID = ((!string.IsNullOrEmpty(value2)) ? int.Parse(value2) : 0);
		// Keys missing from the file leave these values null, because TryGetValue writes the
		// default on a miss.
		AppId = value3;
		TalkingDataPluginId = value4;
		JuheIosAppId = value5;
		Debug.Log("app id " + value3);
		TalkingDataPlugin.SessionStarted(TalkingDataPluginId, Main.platformType.ToString());
	}

	private void LoadMultiLanguageDone()
	{
		TDDebug.LogLoad("完成，多语言文本" + state, DebugLevel.Info);
		StormLocalization.Init();
	}

	/// <summary>
	/// This is the state 8 language callback, and its increment moves UpdateInitialize from step 1
	/// to step 2.
	/// </summary>
	private void LoadMultiLanguageDoneAndStepPlus()
	{
		TDDebug.LogLoad("完成，多语言文本" + state, DebugLevel.Info);
		StormLocalization.Init();
		step++;
	}

	private void LoadGameUpdateLanguageDone()
	{
		StormLocalization.InitGameUpdateLanguage();
		// On a device that is not supported, the flow stops here with the refuse panel open and
		// state left at 11.
		if (!Main.CheckDevicesSupport())
		{
			Main.canSupport = false;
			UIPanelManagerGlobal.GetInstance().OpenPanel("UIRefusePanel", new object[0]);
		}
		else
		{
			SetState(1);
		}
	}

	/// <summary>
	/// The left agreement leads to the right agreement, and that leads to the same state 1 entry
	/// that the update-language path uses.
	/// </summary>
	private void LoadGameAgreementLeftDone()
	{
		StormLocalization.InitGameAgreementLeft();
		SetState(13);
	}

	private void LoadGameAgreementRightDone()
	{
		StormLocalization.InitGameAgreementRight();
		SetState(1);
	}

	private void UpdateVersion()
	{
		UILoadingPanel.UpdateLoadingPercent(20f, 40f);
		// Checked every frame: the flow moves on when no app update is needed, or once the user
		// has chosen and declined one. Otherwise state 9 keeps waiting.
		if (!UpdateVersionManager.GetInstance().CheckIfAppShouldUpdate())
		{
			SetState(2);
		}
		else if (UpdateVersionManager.GetInstance().IsChoosedUpdateState() && !UpdateVersionManager.GetInstance().ChoosedUpdate())
		{
			SetState(2);
		}
	}

	private void UpdateDownLoadServerUrl()
	{
		UILoadingPanel.UpdateLoadingPercent(0f, 20f);
		// Step 0 sends the request and moves to 1. SetServerInfos raises step to 2 on success, and
		// the next frame enters state 9.
		if (step == 0)
		{
			TDDebug.LogLoad("开始下载 sever配置(根据setting表里的配置)", DebugLevel.Info);
			DownloadServersAdress(SetServerInfos);
			step++;
		}
		else if (step > 1)
		{
			SetState(9);
		}
	}

	private void SetServerInfos(string strResponse)
	{
		// GET passes an empty string on a network error, so this branch also covers failed
		// requests. The notice names RetryDownLoadServerInfo, which restarts state 1.
		if (string.IsNullOrEmpty(strResponse))
		{
			MUtils.ShowNotice(StormLocalization.GetGULK("InternetDisable"), base.gameObject, "RetryDownLoadServerInfo", string.Empty, StormLocalization.GetGULK("Retry"), string.Empty);
			Debug.LogError("下载登陆服务器地址时网络连接错误,请检查您的网络设置");
			return;
		}
		Debug.Log(strResponse);
		TDDebug.LogLoad("!!!!!!!!!!!第一次登陆得地址!!!!!!!!!!" + strResponse, DebugLevel.Info);
		// Field 0 is a status code. On 100, fields 1 to 3 are the login, resource and statistics
		// servers and field 4 is the branch; with more than 8 fields, fields 5, 8, 7 and an
		// optional 9 go to SetUpdateInfo. For example, "100;L;R;S" has 4 fields, so only the three
		// servers are stored before step advances.
		string[] array = strResponse.Split(';');
		if (array.Length <= 0)
		{
			return;
		}
		string s = array[0];
		int result = 0;
		bool flag = int.TryParse(s, out result);
		// A non-numeric code returns without raising step, and so does any code other than 100,
		// 101 and 102, leaving state 1 waiting.
		if (!flag)
		{
			return;
		}
		if (result == 100)
		{
			loginServerInfo = array[1];
			resouceServer = array[2];
			statisticianServer = array[3];
			Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.OpenGame);
			if (array.Length <= 4)
			{
				CallBackLoadDone();
				return;
			}
			resoruceBanch = array[4];
			TDDebug.LogLoad("resoruceBanch:" + resoruceBanch, DebugLevel.Info);
			if (array.Length <= 8)
			{
				CallBackLoadDone();
				return;
			}
			// The component is added on demand before its update info is set, and state 9 reads it
			// through GetInstance.
			if (base.gameObject.GetComponent<UpdateVersionManager>() == null)
			{
				base.gameObject.AddComponent<UpdateVersionManager>();
			}
			if (array.Length > 9)
			{
				UpdateVersionManager.GetInstance().SetUpdateInfo(array[5], array[8], array[7], array[9]);
			}
			else
			{
				UpdateVersionManager.GetInstance().SetUpdateInfo(array[5], array[8], array[7], string.Empty);
			}
			CallBackLoadDone();
		}
		else
		{
			// Codes 101 and 102 offer only a quit action.
			if (result == 102)
			{
				MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid"), base.gameObject, "QuitGame", string.Empty, string.Empty, string.Empty);
				Debug.LogError("请求客户端公共服务信息客户端批次号无效");
				return;
			}
			if (result == 101)
			{
				MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchParamInvalid"), base.gameObject, "QuitGame", string.Empty, string.Empty, string.Empty);
				Debug.LogError("请求客户端公共服务信息无效参数");
				return;
			}
		}
	}

	private void UpdateLoadVersionFile()
	{
		UILoadingPanel.UpdateLoadingPercent(40f, 60f);
		// The package version loads first and the persistent version second, and each callback
		// lifts step to the next even case. At step 4 the flow moves to state 6.
		switch (step)
		{
		case 0:
			Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.LoadVersionFileStart);
			StartCoroutine(ResourceManager.GetInstance().LoadPackageVersion(CallBackLoadDone));
			step++;
			break;
		case 2:
			StartCoroutine(ResourceManager.GetInstance().LoadPersistentVersion(CallBackLoadDone));
			step++;
			break;
		case 4:
			Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.LoadVersionFileEnd);
			SetState(6);
			break;
		}
	}

	private void UpdateConnect()
	{
		UILoadingPanel.UpdateLoadingPercent(60f, 80f);
		if (step == 0)
		{
			TDDebug.LogLoad("发送设备信息完毕", DebugLevel.Info);
			step++;
		}
		else if (step == 1)
		{
			Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ConnectCenterServerStart);
			// SetGameServerInfo raises step to 3 only when LoginManager accepts the reply, so a
			// failed or empty reply leaves state 4 at step 2.
			DownloadGameServerAdress(SetGameServerInfo);
			step++;
		}
		else if (step > 2)
		{
			SetState(8);
		}
	}

	private void UpdateCheckDownLoad()
	{
		UILoadingPanel.UpdateLoadingPercent(80f, 100f);
		switch (step)
		{
		case 0:
			// With server checking off, or when CompareVersionFast(true) is false, the download is
			// skipped and the flow goes to state 4.
			if (!Config.CHECKUPDATEWITHSERVER)
			{
				SetState(4);
			}
			else
			{
				if (ResourceManager.GetInstance().CompareVersionFast(true))
				{
					StartCoroutine(ResourceManager.GetInstance().LoadServerVersion(CallBackLoadDone));
					step++;
				}
				else
				{
					SetState(4);
				}
			}
			break;
		case 2:
			ResourceManager.GetInstance().CompareVersionWithServer();
			step++;
			break;
		case 3:
			// When an update is needed, the state waits until the user has chosen: accepting goes
			// to state 7 and declining goes to state 4.
			if (ResourceManager.NeedUpdateLocalVersionFile)
			{
				if (ResourceManager.GetInstance().IsChoosedUpdateState())
				{
					if (ResourceManager.GetInstance().ChoosedUpdate())
					{
						SetState(7);
					}
					else
					{
						SetState(4);
					}
				}
			}
			else
			{
				SetState(4);
			}
			break;
		}
	}

	private void UpdateDownload()
	{
		switch (step)
		{
		case 0:
			// The callback raises step to 2, which leads to state 4, the same stage the
			// no-download paths reach.
			ResourceManager.ToDownloadResource(CallBackLoadDone);
			UILoadingPanel.SetLoadingPercent(0f);
			step++;
			break;
		case 2:
			SetState(4);
			break;
		}
	}

	private void UpdateInitialize()
	{
		UILoadingPanel.UpdateLoadingPercent(100f, 100f);
		// Language text loads first and its callback raises step to 2. The static data bundle
		// loads next and InitLocalDataCenter raises step to 4, then state 10 begins.
		if (step == 0)
		{
			TDDebug.LogLoad("加载，多语言文本" + state, DebugLevel.Info);
			StormLocalization.GetInstance().LoadLanguageAsset(LoadMultiLanguageDoneAndStepPlus);
			step++;
		}
		else if (step == 2)
		{
			TDDebug.LogLoad("加载，StaticDataCenter" + state, DebugLevel.Info);
			UILoadingPanel.UpdateLoadingPercent(0f, 10f);
			StartCoroutine(AssetBundleLoader.LoadStaticDataCenter(CallbackStaticDataCenterLoaded));
			step++;
		}
		else if (step == 4)
		{
			MarkGameAwake();
			SetState(10);
			// SetState(10) has already done its entry work, so the iOS charge setup runs after the
			// hand-off to login.
			if (Main.platformType == Config.EmPlatformType.AppStoreGameIOS)
			{
				AppStoreGameSDK.GetInstance().SDKInitCharge();
			}
		}
	}

	private void InitLocalDataCenter()
	{
		GameObject gameObject = AssetBundleLoader.staticDataCenterAssetBundle.mainAsset as GameObject;
		GameObject gameObject2 = (GameObject)Object.Instantiate(gameObject);
		gameObject2.transform.parent = base.transform;
		StaticDataCenter.InitDataMap();
		// Unload(false) frees the bundle but keeps the copy instantiated under this object, and
		// the field is then cleared.
		AssetBundleLoader.staticDataCenterAssetBundle.Unload(unloadAllLoadedObjects: false);
		AssetBundleLoader.staticDataCenterAssetBundle = null;
		// This increment lets UpdateInitialize reach step 4.
		step++;
	}

	private void CallbackStaticDataCenterLoaded()
	{
		InitLocalDataCenter();
		TDDebug.LogLoad("完成，StaticDataCenter" + state, DebugLevel.Info);
	}

	private void MarkGameAwake()
	{
		string awakeGameUrl = LoginManager.GetAwakeGameUrl();
		if (!string.IsNullOrEmpty(awakeGameUrl))
		{
			NetService.instance.StartNewCoroutine(awakeGameUrl, null, false);
		}
	}

	public void DownloadServersAdress(RequestServerCallBack callback)
	{
		string clientBatch = setting.branchNumber;
		// The signature is the uppercased Get16Md5Str of branch, gameCode and key, joined in that
		// order.
		string requestSign = MUtils.Get16Md5Str(clientBatch + gameCode + key).ToUpper();
		string centerServerAddress = setting.centerServerAddress;
		// centerServerAddress is a format string whose {0}, {1} and {2} receive the branch, "1"
		// and the signature.
		string url = string.Format(centerServerAddress, clientBatch, "1", requestSign);
		TDDebug.LogLoad("DownloadServersAdress:" + url, DebugLevel.Info);
		StartCoroutine(GET(url, callback));
	}

	/// <summary>
	/// Parses the same reply layout as SetServerInfos but ignores fields 1 to 3. It stops early
	/// only when SetUpdateInfo returns true. In every other case, including empty or malformed
	/// input, CompareVersionFast(false) chooses between state 6 and a game server login.
	/// </summary>
	public void GetResourchBanchVersion(string strResponse)
	{
		if (!string.IsNullOrEmpty(strResponse))
		{
			string[] array = strResponse.Split(';');
			if (array.Length > 0)
			{
				string s = array[0];
				int result = 0;
				bool flag = int.TryParse(s, out result);
				if (flag && result == 100 && array.Length > 4)
				{
					resoruceBanch = array[4];
					TDDebug.LogLoad("resoruceBanch:" + resoruceBanch, DebugLevel.Info);
					if (array.Length > 8)
					{
						if (base.gameObject.GetComponent<UpdateVersionManager>() == null)
						{
							base.gameObject.AddComponent<UpdateVersionManager>();
						}
						if (array.Length > 9)
						{
							if (UpdateVersionManager.GetInstance().SetUpdateInfo(array[5], array[8], array[7], array[9]))
							{
								return;
							}
						}
						else if (UpdateVersionManager.GetInstance().SetUpdateInfo(array[5], array[8], array[7], string.Empty))
						{
							return;
						}
					}
				}
			}
		}
		if (ResourceManager.GetInstance().CompareVersionFast(false))
		{
			Main.EnterCheckDownLoadState();
			GetIntance().SetState(6);
		}
		else
		{
			LoginManager.GetInstance().LoginGameServer();
		}
	}

	private void RetryDownLoadServerInfo()
	{
		SetState(1);
	}

	private void QuitGame()
	{
		Application.Quit();
	}

	public void DownloadGameServerAdress(RequestServerCallBack callback)
	{
		string clientBatch = setting.branchNumber;
		string requestSign = MUtils.Get16Md5Str(clientBatch + gameCode + key).ToUpper();
		// The path is appended to loginServerInfo from the server list, so this needs state 1 to
		// have succeeded. Spaces are then removed from the whole URL.
		string text = string.Format(loginServerInfo + "clientGameServerData.py?clientBatch={0}&gameCode={1}&safeMd5={2}", clientBatch, "1", requestSign);
		text = text.Replace(" ", string.Empty);
		TDDebug.LogLogin("DownLoadGameServerAddress url = " + text);
		if (!string.IsNullOrEmpty(text))
		{
			StartCoroutine(GET(text, callback));
		}
	}

	public void SetGameServerInfo(string strResponse)
	{
		if (LoginManager.SetGameServerInfoByStr(strResponse))
		{
			step++;
		}
	}

	private void CallBackLoadDone()
	{
		step++;
	}

	public IEnumerator GET(string url, RequestServerCallBack callBack)
	{
		TDDebug.LogLoad(url, DebugLevel.Info);
		WWW w = new WWW(url);
		yield return w;
		// Callers always get a string: the reply text, or an empty string on an error, so they
		// treat empty as a failure.
		if (w.error != null)
		{
			Debug.LogError("GET" + url + "请求失败 error is :" + w.error);
			if (callBack != null)
			{
				callBack(string.Empty);
			}
		}
		else
		{
			TDDebug.LogLoad("request ok : " + w.text, DebugLevel.Info);
			if (callBack != null)
			{
				callBack(w.text);
			}
		}
	}
}

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;


public class ResourceManager : MonoBehaviour
{
	//------------------------------------热更新相关变量-------------------------------------
	private const int UPDATE_NOSTATE = 0;//没有选择过状态
	private const int UPDATE_UPDATESTATE = 1;//确定更新状态
	private const int UPDATE_CANCELSTATE = 2;//取消更新状态
	
	public delegate void HandleFinishDownload(WWW www);
	/// <summary>
	/// Set in Awake; the static wrappers at the end use it, so they need this component to have
	/// woken first.
	/// </summary>
	private static ResourceManager instance;
	//用于热更新
	public bool forceUpdateResource = true;//判断是否强行更新资源文件
	/// <summary>
	/// Version codes are compared with string.CompareTo, so they are ordered as text, not as
	/// numbers.
	/// </summary>
	private string packageVersionCode = string.Empty;//包内版本
	private string persistentVersionCode = string.Empty;//外部版本
	private string localVersioncode = string.Empty;//客户端外部版本
	private string serverVersionCode = string.Empty;//logic线上版本
	
	//序列表
	private Dictionary<string, AssetSheetOneLine> packageResVersionMap;//安装包中资源的md5码
	private Dictionary<string, AssetSheetOneLine> persitentResVersionMap;//本地外部的资源序列表
	private Dictionary<string, AssetSheetOneLine> serverResVersionMap;//线上资源的md5码
	//需要更新的资源列表
	private List<AssetSheetOneLine> needDownFiles = new List<AssetSheetOneLine>();
	//计算是否需要更新平台的资源文件
	public static bool NeedUpdateLocalVersionFile = false;
	//记录当前需要下载的资源的大小
	public static int downloadSizeTotal = 0;//需要下载的资源总大小
	private StringBuilder localversions = new StringBuilder();
	/// <summary>
	/// downloadCountCur and downloadSizeCur count every finished request, successful or not, so
	/// progress reaches the totals.
	/// </summary>
	public static int downloadCountTotal = 0;
	public static int downloadCountCur = 0;//下载完成的个数
	public static int downloadSizeCur = 0;
	
	/// <summary>
	/// Set only by GetMD5FileName, which LoadPackageVersion calls; every version file path built
	/// later depends on it.
	/// </summary>
	private static string md5FileName = string.Empty;
	
	//最终使用的资源列表
	public static Dictionary<string, AssetSheetOneLine> finalResMap = new Dictionary<string, AssetSheetOneLine>();
	public static int updateState = UPDATE_NOSTATE;
	
	#region 热更新相关方法--------------------------------------------------------------------
	void Awake()
	{
		instance = this;
	}
	public static ResourceManager GetInstance()
	{
		return instance;
	}
	public string ResVersioncode
	{
		get
		{
			return localVersioncode;
		}
		set
		{
			localVersioncode = value;
		}
	}
	//通过路径来判断从那个位置加载
	public static AssetSheetOneLine.LoadArea GetResPath(string assetName)
	{
		if (finalResMap.ContainsKey(assetName))
		{
			return finalResMap[assetName].loadType;
		}
		return AssetSheetOneLine.LoadArea.Package;
	}
	/// <summary>
	/// Chooses the version list's base name from the platform and Config.HD_VERSION; platforms not
	/// listed fall back to IOSHDmd5.
	/// </summary>
	private static void GetMD5FileName()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (Config.HD_VERSION)
			{
				md5FileName = "IOSHDmd5";
			}
			else
			{
				md5FileName = "IOSLDmd5";
			}
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			if (Config.HD_VERSION)
			{
				md5FileName = "AndroidHDmd5";
			}
			else
			{
				md5FileName = "AndroidLDmd5";
			}
		}
		else if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			if (Config.HD_VERSION)
			{
				md5FileName = "AndroidHDmd5";
			}
			else
			{
				md5FileName = "AndroidHDmd5";
			}
		}
		else if (Application.platform == RuntimePlatform.OSXEditor)
		{
			if (Config.HD_VERSION)
			{
				md5FileName = "IOSHDmd5";
			}
			else
			{
				md5FileName = "IOSLDmd5";
			}
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			if (Config.HD_VERSION)
			{
				md5FileName = "WinHDmd5";
			}
			else
			{
				md5FileName = "WinLDmd5";
			}
		}
		else
		{
			md5FileName = "IOSHDmd5";
		}
		
	}
	/// <summary>
	/// 线上获取平台
	/// </summary>
	/// <returns>The MD5 file name.</returns>
	private static string GetMD5FilePath()
	{
		string pathPlatform = string.Empty;
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			pathPlatform = "IOS";
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			pathPlatform = "Android";
		}
		else if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			pathPlatform = "Android";
		}
		else if (Application.platform == RuntimePlatform.OSXEditor)
		{
			pathPlatform = "IOS";
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			pathPlatform = "Win";
		}
		
		return pathPlatform;
	}
	/// <summary>
	/// 获取安装包内版本序列表
	/// </summary>
	/// <returns></returns>
	public IEnumerator LoadPackageVersion(StateChangeCallBack callBack)
	{
		GetMD5FileName();
		packageResVersionMap = new Dictionary<string, AssetSheetOneLine>();
		
		//加载安装包文件
		yield return StartCoroutine(
			DownLoad(AssetBundlePath.GetStreamingAssetsPath() + md5FileName + ".txt", 
			         (WWW packageVersion)=>
			         {
			if (string.IsNullOrEmpty(packageVersion.error))
			{
				ParseVersionFile(packageVersion.text, packageResVersionMap, out packageVersionCode);
				TDDebug.LogLoad("加载包里的版本文件成功", DebugLevel.Info);
			}
			else
			{
				Debug.Log("LoadPackageVersion Download Error: " + packageVersion.error);
			}
		}));
		TDDebug.LogLoad("加载包里的版本文件完毕", DebugLevel.Info);
		
		// Every package entry is marked Package. finalResMap is expected to be empty here, so a
		// name already present is only logged and keeps its old entry.
		foreach (var record in packageResVersionMap)
		{
			record.Value.loadType = AssetSheetOneLine.LoadArea.Package;
			if (finalResMap.ContainsKey(record.Key))
			{
				Debug.LogError("一开始这个数据应该是空的");
			}
			else
			{
				finalResMap.Add(record.Key, record.Value);
			}
		}
		if (callBack != null)
		{
			callBack();
		}
	}
	/// <summary>
	/// 获取外部模拟应该使用的版本序列表----考虑到版本升级的兼容性，所以在做版本比较的时候加上包内的版本比较
	/// </summary>
	/// <returns></returns>
	/// 
	public IEnumerator LoadPersistentVersion(StateChangeCallBack callBack)
	{
		persitentResVersionMap = new Dictionary<string, AssetSheetOneLine>();
		//加载外部文件
		yield return StartCoroutine(
			DownLoad(AssetBundlePath.GetOutPackagePath(true)+ md5FileName + ".txt", 
			         (WWW localVersion)=>
			         {
			if (string.IsNullOrEmpty(localVersion.error))
			{
				ParseVersionFile(localVersion.text, persitentResVersionMap, out persistentVersionCode);
				TDDebug.LogLoad("加载包外的版本文件成功", DebugLevel.Info);
			}
			else
			{
				TDDebug.LogLoad("LoadLocalVersion Download Error: " + localVersion.error, DebugLevel.Info);
			}
		}));
		// For example, persistent "105" and package "104" gives CompareTo >= 0, so every
		// persistent entry replaces or adds to the package entry as Persistent. With package "105"
		// and persistent "104", no entry is merged.
		if (persistentVersionCode.CompareTo(packageVersionCode) >= 0)//大则更新小则不更新
		{
			//外部文件版本高于或者等于包内版本
			foreach (KeyValuePair<string, AssetSheetOneLine> record in persitentResVersionMap)
			{
				record.Value.loadType = AssetSheetOneLine.LoadArea.Persistent;
				if (finalResMap.ContainsKey(record.Key))
				{
					finalResMap[record.Key] = record.Value;
				}
				else
				{
					finalResMap.Add(record.Key, record.Value);
				}
			}
		}
		
		TDDebug.LogLoad("加载包外的版本文件完毕", DebugLevel.Info);
		// When the package is newer, the package code becomes the local code and the persistent
		// list file is deleted, so the next download recreates it with a fresh header. The
		// downloaded resource files themselves are not removed.
		if (packageVersionCode.CompareTo(persistentVersionCode) > 0)
		{
			//如果包内版本号大于外部版本号，则认为该版本外部文件是由低版本升级而来，应该抛弃本地的资源文件
			localVersioncode = packageVersionCode;
			//删除version文件
			DeletePersistentMD5File();
		}
		else
		{
			localVersioncode = persistentVersionCode;
		}
		
		UIPanelManagerLogin.SetBundleVersion(Main.GetInstance().BundleVersion, localVersioncode);
		
		//加载后处理函数
		if (callBack != null)
		{
			callBack();
		}
	}
	/// <summary>
	/// 与服务器进行资源对比
	/// </summary>
	/// <returns></returns>
	public IEnumerator LoadServerVersion(StateChangeCallBack callBack)
	{
		TDDebug.LogLoad("开始加载server的版本文件", DebugLevel.Info);
		serverResVersionMap = new Dictionary<string, AssetSheetOneLine>();
		string serverMd5fileName = "md5InfoFile_" + DownloadManager.resoruceBanch + ".txt";
		string serverMd5fileUrl = DownloadManager.resouceServer + "/MD5/" + GetMD5FilePath() + "/" + serverMd5fileName;
		
		yield return StartCoroutine(DownLoad(serverMd5fileUrl, (WWW serverVersion)=>
		                                     {
			if (string.IsNullOrEmpty(serverVersion.error))
			{
				SetIfForceUpdateResource(serverVersion.text);
				ParseVersionFile(serverVersion.text, serverResVersionMap, out serverVersionCode);
				TDDebug.LogLoad("加载server的版本文件成功 "+serverMd5fileUrl, DebugLevel.Info);
			}
			else
			{
				TDDebug.LogLoad("加载server的版本文件失败"+serverVersion.error+" "+serverVersion.url, DebugLevel.Info);
			}
		}));
		TDDebug.LogLoad("加载server的版本文件完毕", DebugLevel.Info);
		if (callBack != null)
		{
			callBack();
		}
	}
	/// <summary>
	/// 比较平台--弃用版本
	/// </summary>
	/// <returns></returns>
	public bool CompareVersionFast(bool contentEqual)
	{
		if (contentEqual)
		{
			return DownloadManager.resoruceBanch.CompareTo(localVersioncode) >= 0;
		}
		return DownloadManager.resoruceBanch.CompareTo(localVersioncode) > 0;
	}
	//线上在做遍历判定-----将有差距的资源放到待下载序列中返回true
	public bool CompareVersionWithServer()
	{
		if (localVersioncode.CompareTo(serverVersionCode) > 0)
		{
			return false;
		}
		//localVersionCode小于等于serverVersionCode才有下载意义
		downloadSizeTotal = 0;
		foreach (KeyValuePair<string, AssetSheetOneLine> kv in serverResVersionMap)
		{
			string name = kv.Key;
			string md5inServer = kv.Value.md5;
			if ( !finalResMap.ContainsKey(name) )
			{
				// For example, if the server lists a.bundle with md5 X and size 100 and
				// finalResMap holds md5 Y, the entry is queued and downloadSizeTotal grows by 100.
				needDownFiles.Add(kv.Value);
				downloadSizeTotal += kv.Value.size;
				TDDebug.LogLoad("需要下载 "+name+" local md5= NULL serverMD5="+md5inServer, DebugLevel.Info);
				continue;
			}
			AssetSheetOneLine asset;
			finalResMap.TryGetValue(name, out asset);
			if (!md5inServer.Equals(asset.md5))
			{
				needDownFiles.Add(kv.Value);
				downloadSizeTotal += kv.Value.size;
				TDDebug.LogLoad("需要下载 "+name+" local md5="+asset.md5+" serverMD5="+md5inServer, DebugLevel.Info);
				continue;
			}
		}
		
		downloadCountTotal = needDownFiles.Count;
		// The local code takes the server code even when nothing is queued.
		localVersioncode = serverVersionCode;
		if (downloadCountTotal > 0)
		{
			// The persistent header is rewritten to the server code before any file is fetched.
			// SetUpdateInfo then either accepts at once or asks the user.
			ReplaceLocalMd5Version(serverVersionCode);
			SetUpdateInfo();
			Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.CheckResource);
		}
		UIPanelManagerLogin.SetBundleVersion(Main.GetInstance().BundleVersion, localVersioncode);
		return NeedUpdateLocalVersionFile = (downloadCountTotal > 0);
	}
	//开始下载资源
	void DownLoadRes(StateChangeCallBack CallBackLoadDone)
	{
		// At the end, the header rewrite and the callback happen only when a callback was given,
		// but the mark point is always sent.
		if (needDownFiles.Count == 0)
		{
			if (CallBackLoadDone != null)
			{
				ReplaceLocalMd5Version(serverVersionCode);
				CallBackLoadDone();
			}
			//点设置------
			Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.AfterDownLoad);
			return;
		}
		AssetSheetOneLine sheetLine = needDownFiles[0];
		string downloadUrlSimfix = sheetLine.GetDownLoadMd5Path();
		needDownFiles.RemoveAt(0);
		StartCoroutine(
			DownLoad(DownloadManager.resouceServer + "/Res/" + downloadUrlSimfix, delegate (WWW w)
			         {
				++downloadCountCur;
				TDDebug.LogLoad("DownLoadSizeCur " + downloadCountCur, DebugLevel.Info);
				downloadSizeCur += sheetLine.size;
				bool received = string.IsNullOrEmpty(w.error);
				// A file is kept only if WWW reported no error, its name has no path parts (so the
				// write stays in the persistent folder), and the MD5 of the received bytes equals
				// the listed md5.
				bool valid = received && IsPlainFileName(sheetLine.fileName) && MatchesMd5(w.bytes, sheetLine.md5);
				if (valid)
				{
					TDDebug.LogLoad(" filename " + sheetLine.fileName + "Success", DebugLevel.Info);
					
					ReplaceLocalRes(sheetLine.fileName, w.bytes, sheetLine, serverVersionCode);
					
					// ReplaceLocalRes has just ensured the name is in the map, so this swaps in
					// the server's line with its new md5 and marks it Persistent.
					if (finalResMap.ContainsKey(sheetLine.fileName))
					{
						sheetLine.loadType = AssetSheetOneLine.LoadArea.Persistent;
						finalResMap[sheetLine.fileName] = sheetLine;
					}
					// A file whose name contains SimplifiedChinese raises the language-updated
					// flag.
					if (sheetLine.fileName.IndexOf("SimplifiedChinese") > -1)
					{
						DownloadManager.resourceUpdated_language = true;
					}
				}
				else
				{
					Debug.LogError(" filename " + sheetLine.fileName + "fail url=" + w.url + " Error:" + (received ? "content mismatch" : w.error));
				}
				
				UILoadingPanel.ShowDownload(downloadSizeCur, downloadSizeTotal);
				DownLoadRes(CallBackLoadDone);
			}));
	}
	
	/// <summary>
	/// Rejects an empty name, "." and "..", any forward or back slash, and any character the
	/// platform forbids in file names. For example, "ui/a.bundle" returns false.
	/// </summary>
	private static bool IsPlainFileName(string name)
	{
		if (string.IsNullOrEmpty(name) || name == "." || name == "..")
		{
			return false;
		}
		return name.IndexOfAny(new char[] { '/', '\\' }) == -1 && name.IndexOfAny(Path.GetInvalidFileNameChars()) == -1;
	}
	
	/// <summary>
	/// Hashes the bytes, writes the hash as lowercase hex (16 bytes give 32 characters), and
	/// compares it with the trimmed expected value, ignoring case. Null data or an empty md5
	/// returns false.
	/// </summary>
	private static bool MatchesMd5(byte[] data, string md5)
	{
		if (data == null || string.IsNullOrEmpty(md5))
		{
			return false;
		}
		using (MD5 hasher = MD5.Create())
		{
			byte[] hash = hasher.ComputeHash(data);
			StringBuilder sb = new StringBuilder(hash.Length * 2);
			foreach (byte b in hash)
			{
				sb.Append(b.ToString("x2"));
			}
			return string.Equals(sb.ToString(), md5.Trim(), StringComparison.OrdinalIgnoreCase);
		}
	}
	
	IEnumerator DownLoad(string url, HandleFinishDownload finishFun)
	{
		TDDebug.LogLoad("正在下载"+url, DebugLevel.Info);
		WWW www = new WWW(url);
		yield return www;
		if (finishFun != null)
		{
			finishFun(www);
		}
	}
	
	/// <summary>
	/// Reads the text between the first '[' and the first ']'. For "[1]" the substring is "[1",
	/// which becomes "1", so forcing is on. Any other non-empty flag turns it off, and an empty
	/// flag leaves it unchanged.
	/// </summary>
	private void SetIfForceUpdateResource(string content)
	{
		if (content == null || content.Length == 0)
		{
			return;
		}
		
		int startIndex = content.IndexOf('[');
		if (startIndex != -1)
		{
			int endIndex = content.IndexOf(']');
			
			string forceUpdateFlag = content.Substring(startIndex, endIndex - startIndex).Replace("[", string.Empty).Trim();
			if (!string.IsNullOrEmpty(forceUpdateFlag))
			{
				forceUpdateResource = forceUpdateFlag == "1";
			}
		}
	}
	
	/// <summary>
	/// Takes the version code from between the first '&lt;' and '&gt;' and then parses every line
	/// after the first, which is the header line. Rows with an empty name are skipped, and for
	/// duplicate names the first row wins.
	/// </summary>
	public void ParseVersionFile(string content, Dictionary<string, AssetSheetOneLine> dict, out string versionCode)
	{
		versionCode = string.Empty;
		
		if (content == null || content.Length == 0)
		{
			return;
		}
		int startIndex = content.IndexOf('<');
		if (startIndex != -1)
		{
			int endIndex = content.IndexOf('>');
			string tmp = content.Substring(startIndex, endIndex - startIndex).Replace("<", string.Empty).Trim();
			if (!string.IsNullOrEmpty(tmp))
			{
				versionCode = tmp;
			}
		}
		// For example, "<105>\nres/a.bundle@abc@20" gives versionCode "105" and one entry named
		// a.bundle.
		string[] lines = content.Split('\n');
		for( int i=1;i!=lines.Length; ++i )
		{
			AssetSheetOneLine line = ParseLine(lines[i]);
			if (!string.IsNullOrEmpty(line.fileName.Trim()) && !dict.ContainsKey(line.fileName))
			{
				dict.Add(line.fileName, line);
			}
			else
			{
				TDDebug.LogLoad("Add + " + line.fileName, DebugLevel.Info);
			}
		}
	}
	
	/// <summary>
	/// Splits a row of the form path/name@md5@size. A row with fewer than three parts returns an
	/// unfilled line. For "ui/common/a.bundle@abc@2048", path is "ui/common/", fileName is
	/// "a.bundle", md5 is "abc" and size is 2048. An unparsable size becomes 0.
	/// </summary>
	public static AssetSheetOneLine ParseLine( string lineString)
	{
		AssetSheetOneLine line = new AssetSheetOneLine();
		string[] parts = lineString.Split('@');
		if (parts.Length > 2)
		{
			string[] pathandname = parts[0].Split('/');
			if (pathandname.Length > 1)
			{
				for (int i = 0; i < pathandname.Length - 1; i++)
				{
					line.path += pathandname[i] + "/";
				}
				line.fileName = pathandname[pathandname.Length - 1];
			}
			line.md5 = parts[1];
			int.TryParse(parts[2], out line.size);
		}
		return line;
	}
	/// <summary>
	/// 弹出界面确认更新
	/// </summary>
	void SetUpdateInfo()
	{
		float curSize = (float)downloadSizeTotal / 1024 / 1024;
		if ( MUtils.HaveWifi() )
		{
			UpdateNewResource();
		}
		else
		{
			//大于1M
			if (curSize > 1.0)
			{
				//28000	当前网络未连接Wifi，此次更新需要下载%d个资源文件（大小约%sMB），下载过程中保持网络通畅以避免因断网而导致下载失败，是否继续？
				UIPanelManagerGlobal.GetInstance().OpenPanel("UILogPanel", 
                    string.Format(StormLocalization.GetGULK("UpdateVersion_NoWifi_Des"), downloadCountTotal, curSize.ToString("f2")),
				    gameObject,"UpdateNewResource", "CancelUpdateNewResource");
			}
			else
			{
				UpdateNewResource();
			}
		}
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
	
	private void UpdateNewResource()
	{
		updateState = UPDATE_UPDATESTATE;
	}
	/// <summary>
	/// Declining the resource update quits the application.
	/// </summary>
	private void CancelUpdateNewResource()
	{
		Application.Quit();
	}
	//追加版本行
	private void AppendVersionFileOut(AssetSheetOneLine line)
	{
		localversions.Append(line.GetFullPath() + "\n");
	}
	//替换本地资源文件
	private void ReplaceLocalRes(string fileName, byte[] data, AssetSheetOneLine md5line, string versionCode)
	{
		string path = AssetBundlePath.GetOutPackagePath(false) + fileName;
		TDDebug.LogLoad("path:   " + path, DebugLevel.Info);
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
		{
			path = path.Replace("file://", string.Empty);
		}
		FileInfo file = new FileInfo(path);
		if (file.Exists)
		{
			File.Delete(path);
		}
		
		FileStream fs = file.Create();
		fs.Write(data, 0, data.Length);
		fs.Close();fs.Dispose();
		//替换本地VersionMD5文件信息
		string versionpath = AssetBundlePath.GetOutPackagePath(false) +md5FileName + ".txt";
		versionpath = versionpath.Replace("file://", string.Empty);
		FileInfo versionFile = new FileInfo(versionpath);
		if (versionFile.Exists)
		{
			FileStream fsRead = new FileStream(versionpath, FileMode.Open, FileAccess.Read);
			StreamReader sr = new StreamReader(fsRead);
			string content = sr.ReadToEnd();
			// Matches the whole path at the start of a row, up to the '@' separator.
			int index = content.IndexOf("\n" + md5line.GetFullPath() + "@");
			if (index != -1)
			{
				// The index moves past the "\n" so the splice starts at the row itself and ends
				// before that row's newline.
				index++;
				string substring = content.Substring(index);
				int index2 = substring.IndexOf("\n");
				string oldcontent = content.Substring(index, index2);
				string c = md5line.GetFullPath() + "@" + md5line.md5 + "@" + md5line.size.ToString();
				content = content.Substring(0, index) + c + content.Substring(index + index2);
				fsRead.Close();
				FileStream fsWrite = new FileStream(versionpath, FileMode.Create, FileAccess.Write);
				StreamWriter writer = new StreamWriter(fsWrite);
				writer.Write(content);
				writer.Close();
				fsWrite.Close();
			}
			else
			{
				fsRead.Close();
				
				// OpenWrite writes from the start of the existing file, and the text written
				// starts with the old content followed by the new row.
				FileStream fsWrite = versionFile.OpenWrite();
				
				StringBuilder newContent = new StringBuilder(content);
				newContent.Append(md5line.GetFullPath()).Append("@").Append(md5line.md5).Append("@").Append(md5line.size.ToString()).Append("\n");
				byte[] cc = System.Text.Encoding.UTF8.GetBytes(newContent.ToString());
				fsWrite.Write(cc, 0, cc.Length);
				fsWrite.Flush();
				fsWrite.Close();
			}
		}
		else
		{
			//版本文件不存在时创建
			
			StringBuilder newContent = new StringBuilder();
			// A new file needs the header line, because ParseVersionFile skips the first line and
			// reads the version code from it.
			newContent.Append(string.Format("<{0}>", versionCode)).Append("\n");//这是附加的一行,用来存贮平台生成的版本信息
			newContent.Append(md5line.GetFullPath()).Append("@").Append(md5line.md5).Append("@").Append(md5line.size.ToString()).Append("\n");
			FileStream fsWrite = new FileStream(versionpath, FileMode.CreateNew);
			byte[] cc = System.Text.Encoding.UTF8.GetBytes(newContent.ToString());
			fsWrite.Write(cc, 0, cc.Length);
			fsWrite.Flush();
			fsWrite.Close();
		}
		if (finalResMap.ContainsKey(fileName))
		{
			finalResMap[fileName].loadType = AssetSheetOneLine.LoadArea.Persistent;
		}
		else
		{
			md5line.loadType = AssetSheetOneLine.LoadArea.Persistent;
			finalResMap.Add(fileName, md5line);
		}
	}
	//替本地外部版本号
	private void ReplaceLocalMd5Version(string newVersionCode)
	{
		string versionpath = AssetBundlePath.GetOutPackagePath(true) + md5FileName + ".txt";
		versionpath = versionpath.Replace("file://", string.Empty);
		FileInfo versionFile = new FileInfo(versionpath);
		if (versionFile.Exists)
		{
			FileStream fsRead = new FileStream(versionpath, FileMode.Open, FileAccess.Read);
			StreamReader sr = new StreamReader(fsRead);
			string content = sr.ReadToEnd();
			int startIndex = content.IndexOf('<');
			if (startIndex != -1)
			{
				int endIndex = content.IndexOf('>');
				string tmp = content.Substring(startIndex, endIndex - startIndex).Replace("<", string.Empty).Trim();
				if (!string.IsNullOrEmpty(tmp))
				{
					persistentVersionCode = tmp;
				}
			}
			if (!string.IsNullOrEmpty(persistentVersionCode))
			{
				int index = startIndex == -1 ? -1 : content.IndexOf(persistentVersionCode, startIndex, content.IndexOf('>') - startIndex);
				if (index != -1)
				{
					// Replaces only the old code inside the <> header.
					content = content.Substring(0, index) + newVersionCode + content.Substring(index + persistentVersionCode.Length);
					fsRead.Close();
					FileStream fsWrite = new FileStream(versionpath, FileMode.Create, FileAccess.Write);
					StreamWriter writer = new StreamWriter(fsWrite);
					writer.Write(content);
					writer.Close();
					fsWrite.Close();
					persistentVersionCode = newVersionCode;
				}
				else
				{
					fsRead.Close();
				}
			}
		}
	}
	//删除外部MD5文件
	private void DeletePersistentMD5File()
	{
		string versionpath = AssetBundlePath.GetOutPackagePath(true) + md5FileName + ".txt";
		versionpath = versionpath.Replace("file://", string.Empty);
		FileInfo versionFile = new FileInfo(versionpath);
		if (versionFile.Exists)
		{
			versionFile.Delete();
		}
	}
	/// <summary>
	/// Both static wrappers forward to the instance that Awake stored.
	/// </summary>
	public static  void CompareAssetVersionWithServer()
	{
		instance.CompareVersionWithServer();
	}
	public static void ToDownloadResource(StateChangeCallBack CallBackLoadDone)
	{
		instance.DownLoadRes(CallBackLoadDone);
	}
	#endregion
}

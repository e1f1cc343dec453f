/*
 * Builds a merged map of asset manifests and downloads changed assets from a resource server.
 * LoadPackageVersion, LoadPersistentVersion and LoadServerVersion are coroutines meant to run in
 * that order. The first fills finalResMap from the manifest in streaming assets. The second
 * overlays or prunes entries using the manifest in the writable out-of-package folder. The third
 * parses the server manifest. CompareVersionWithServer then queues files whose MD5 differs, and
 * DownloadResUpate fetches them with retries; each file is written at once, while its manifest
 * line is queued and written in Update.
 */
using System;
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Text;

public class ResourceManager : MonoBehaviour
{
	/// <summary>
	/// Singleton set in Awake; the static members below return empty or log an error when it is
	/// still null.
	/// </summary>
	private static ResourceManager instance = null;
	/// <summary>
	/// Overwritten from the "[...]" tag of the server manifest; it keeps its current value when the
	/// tag is absent or empty.
	/// </summary>
	public bool forceUpdateResource = true;
	private Dictionary<string, AssetSheetOneLine> packageResVersionMap = null;
	private string packageVersionCode = string.Empty;
	private Dictionary<string, AssetSheetOneLine> persitentResVersionMap = null;
	private string persistentVersionCode = string.Empty;
	/// <summary>
	/// Set to the greater of the package and persistent codes, then replaced by the server code in
	/// CompareVersionWithServer.
	/// </summary>
	private string localVersioncode = string.Empty;
	public string serverVersionCode = string.Empty;
	private Dictionary<string, AssetSheetOneLine> serverResVersionMap = null;
	/// <summary>
	/// Consumed from the front by DownloadResUpate; CompareVersionWithServer appends to it without
	/// clearing it first.
	/// </summary>
	private List<AssetSheetOneLine> needDownFiles = new List<AssetSheetOneLine>();
	/// <summary>
	/// With TRYTIME_MAX at 2, a pass ending with failures retries while trytimes is 0, 1 or 2, so
	/// failed files get up to three extra passes before the download is declared finished.
	/// </summary>
	private int trytimes = 0;
	private List<AssetSheetOneLine> downloadFailFiles = new List<AssetSheetOneLine>();
	private int TRYTIME_MAX = 2;
	public List<string> necessaryResList = new List<string>();
	public static int downloadSizeTotal = 0;
	public static int downloadCountTotal = 0;
	/// <summary>
	/// Incremented once per download attempt, retries included, and shown against
	/// downloadCountTotal in the loading panel.
	/// </summary>
	public static int downloadCountCur = 0;

	public delegate void HandleFinishDownload(WWW www);

	public static bool NeedUpdateLocalVersionFile = false;
	/// <summary>
	/// Only AppendVersionFileOut writes to this builder, one manifest path plus newline per call.
	/// </summary>
	private StringBuilder localversions = new StringBuilder();

	/// <summary>
	/// Keyed by bare file name; each entry's loadType records whether the asset is read from the
	/// package or from the persistent folder.
	/// </summary>
	public static Dictionary<string, AssetSheetOneLine> finalResMap = new Dictionary<string, AssetSheetOneLine>();

	/// <summary>
	/// Holds the arguments of one deferred manifest rewrite, queued by WaitToWriteFileMd5Info and
	/// replayed in Update.
	/// </summary>
	private struct WaitFOWriteData
	{
		public string fileName;
		public AssetSheetOneLine md5line;
		public string versionCode;
		public string outpackagePath;
	}

	private Queue<WaitFOWriteData> waitForWriteList = new Queue<WaitFOWriteData>();


	void Awake()
	{
		instance = this;
	}

	public static ResourceManager GetInstance()
	{
		return instance;
	}

	public static string ResVersioncode 
	{
		get 
		{
			if(instance == null)
			{
				return string.Empty;
			}
			return instance.localVersioncode;
		}
		set
		{
			if(instance == null)
			{
				Debug.LogError("ResourceManager is null.");
				return;
			}
			instance.localVersioncode = value;
		}
	}
	
	/// <summary>
	/// Names absent from finalResMap default to Package, so assets unknown to every manifest are
	/// read from the shipped package.
	/// </summary>
	public static AssetSheetOneLine.LoadArea GetResPath(string assetName)
	{
		if (finalResMap.ContainsKey(assetName))
		{
			return finalResMap[assetName].loadType;
		}
		else
		{
			return AssetSheetOneLine.LoadArea.Package;
		}
	}

	private static string md5FileName = string.Empty;

	/// <summary>
	/// Chooses the manifest base name from the platform and Config.HD_VERSION; any other platform,
	/// editors included, falls back to the iOS HD name. It must run before md5FileName is used in a
	/// path, and LoadPackageVersion calls it first.
	/// </summary>
	private static void GetMD5FileName()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Config.HD_VERSION)
			{
				md5FileName = "AndroidHDmd5";
			}
			else
			{
				md5FileName = "AndroidLDmd5";
			}
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if(Config.HD_VERSION)
			{
				md5FileName = "IOSHDmd5";
			}
			else
			{
				md5FileName = "IOSLDmd5";
			}
		}
		else if(Application.platform == RuntimePlatform.WindowsPlayer)
		{
			if(Config.HD_VERSION)
			{
				md5FileName = "WindowsHDmd5";
			}
			else
			{
				md5FileName = "WindowsLDmd5";
			}
		}
		else
		{
			md5FileName = "IOSHDmd5";
		}
	}

	/// <summary>
	/// Returns an empty string on platforms other than Android, iOS and Windows player, which
	/// leaves an empty folder segment (".../MD5//...") in the server URL.
	/// </summary>
	private static string GetMD5FilePath()
	{
		string md5FilePath = string.Empty;

		if(Application.platform == RuntimePlatform.Android)
		{
			md5FilePath = "Android";
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			md5FilePath = "IOS";
		}
		else if(Application.platform == RuntimePlatform.WindowsPlayer)
		{
			md5FilePath = "Windows";
		}

		return md5FilePath;
	}

	/// <summary>
	/// On a download error the package map stays empty and packageVersionCode keeps its previous
	/// value. Every parsed entry is tagged Package and added to finalResMap, which is expected to
	/// be empty here; duplicates are logged and skipped. The callback runs after the merge.
	/// </summary>
	public IEnumerator LoadPackageVersion(StateChangeCallBack callBack)
	{
		GetMD5FileName();

		//游戏包默认资源配置表
		this.packageResVersionMap = new Dictionary<string, AssetSheetOneLine>();
		//streamingAsset自带的美术资源列表
		yield return StartCoroutine(DownLoad(MUtils.AdaptUrlForPlatform(AssetBundlePath.GetStreamingAssetsPath() + md5FileName + ".txt"), delegate(WWW packageVersion)
		                               {
			if (string.IsNullOrEmpty(packageVersion.error))
			{
				ParseVersionFile(packageVersion.text, packageResVersionMap, out packageVersionCode);
				TDDebug.LogLoad("LoadPackageVersion Version=" + packageVersionCode + " Count=" + packageResVersionMap.Count, DebugLevel.Info);
			}
			else
			{
				TDDebug.LogLoad("LoadPackageVersion Download Error: " + packageVersion.error, DebugLevel.Info);
			}
		}));

		foreach (var kvp in packageResVersionMap)
		{
			kvp.Value.loadType = AssetSheetOneLine.LoadArea.Package;
			if (finalResMap.ContainsKey(kvp.Key))
			{
				Debug.LogError("finalResMap 一开始这个数据应该是空的");
			}
			else
			{
				finalResMap.Add(kvp.Key, kvp.Value);
			}
		}

		if (callBack != null)
		{
			callBack();
		}
	}

	/// <summary>
	/// The persistent manifest sits in the out-of-package folder. If it cannot be read, the map
	/// stays empty and persistentVersionCode keeps its previous value, which is empty on first
	/// launch.
	/// </summary>
	public IEnumerator LoadPersistentVersion(StateChangeCallBack callBack)
	{
		//更新过的资源配置文件
		this.persitentResVersionMap = new Dictionary<string, AssetSheetOneLine>();
		yield return StartCoroutine(DownLoad(MUtils.AdaptUrlForPlatform(AssetBundlePath.GetOutPackagePath(true) + md5FileName + ".txt"), delegate(WWW localVersion)
		                               {
			if (string.IsNullOrEmpty(localVersion.error))
			{
				ParseVersionFile(localVersion.text, persitentResVersionMap, out persistentVersionCode);
				TDDebug.LogLoad("LoadPersistentVersion Version=" + persistentVersionCode + " Count=" + persitentResVersionMap.Count, DebugLevel.Info);
			}
			else
			{
				TDDebug.LogLoad("LoadPersistentVersion Error: " + localVersion.error, DebugLevel.Info);
			}
		}));
		
		// A culture-sensitive string comparison, not a numeric one: "10" sorts before "9". When
		// both codes are empty, the result is 0 and this branch runs.
		if (persistentVersionCode.CompareTo(packageVersionCode) >= 0)
		{
			// Persistent data is at least as new as the package, so each persistent entry replaces
			// or adds to the package entry and is tagged Persistent.
			foreach (var kvp in persitentResVersionMap)
			{
				kvp.Value.loadType = AssetSheetOneLine.LoadArea.Persistent;
				if(finalResMap.ContainsKey(kvp.Key))
				{
					finalResMap[kvp.Key] = kvp.Value;
				}
				else
				{
					finalResMap.Add(kvp.Key, kvp.Value);
				}
			}
		}
		else
		{
			// The package is newer, so persistent entries are kept only for assets the package
			// lacks. Any persistent entry the package also has gets its file deleted and its line
			// removed from the persistent manifest.
			foreach (var kvp in persitentResVersionMap)
			{
				string queryName = kvp.Key;
				if (!finalResMap.ContainsKey(queryName) && !packageResVersionMap.ContainsKey(queryName))
				{
					kvp.Value.loadType = AssetSheetOneLine.LoadArea.Persistent;
					finalResMap.Add(kvp.Key, kvp.Value);
				}
				else if (packageResVersionMap.ContainsKey(queryName))
				{
                    DeletePesistentFile(kvp.Key, kvp.Value);
				}
			}
		}
		
		// When the package is newer, the version tag in the persistent manifest is rewritten to
		// the package code so the two agree on the next launch.
		if (packageVersionCode.CompareTo(persistentVersionCode) > 0)
		{
			localVersioncode = packageVersionCode;
			ReplaceLocalMd5Version(localVersioncode);
		}
		else
		{
			localVersioncode = persistentVersionCode;
		}
		TDDebug.LogLoad("加载本地资源完毕 Version=" + localVersioncode + " Count=" + finalResMap.Count, DebugLevel.Info);
		UISplashPanel.SetBundleVersion();
		if (callBack != null)
		{
			callBack();
		}
	}

	/// <summary>
	/// The URL is built from the resource server, the platform folder and the branch name; for
	/// branch B on Android it ends in "/MD5/Android/md5InfoFile_B.txt". The map is recreated empty
	/// first, so a failed download leaves no server entries.
	/// </summary>
	public IEnumerator LoadServerVersion(StateChangeCallBack callBack)
	{
		serverResVersionMap = new Dictionary<string, AssetSheetOneLine>();
		//文件命名规则  md5InfoFile + 编译分支
		string serverMd5fileName = "md5InfoFile_" + DownloadManager.resoruceBanch + ".txt";
		string serverMd5fileUrl = DownloadManager.resouceServer + "/MD5/" + GetMD5FilePath() + "/" + serverMd5fileName;
		yield return StartCoroutine(DownLoad(serverMd5fileUrl, delegate(WWW serverVersion)
		                               {
			if (string.IsNullOrEmpty(serverVersion.error))
			{
				// The force flag is read from the raw text before parsing, because
				// ParseVersionFile only looks at the "<...>" tag and the '@' lines.
				SetIfForceUpdateResource(serverVersion.text);
				ParseVersionFile(serverVersion.text, serverResVersionMap, out serverVersionCode);
				TDDebug.LogLoad("LoadServerVersion Version=" + serverVersionCode + " Count=" + serverResVersionMap.Count, DebugLevel.Info);
			}
			else
			{
				TDDebug.LogLoad("LoadServerVersion Error:" + serverVersion.error + " " + serverVersion.url, DebugLevel.Error);
			}
		}));
		if (callBack != null)
		{
			callBack();
		}
	}

	/// <summary>
	/// The list is cleared first, so a failed download leaves it empty. Splitting on both CR and LF
	/// with empty entries removed keeps CRLF files from producing blank names.
	/// </summary>
	public IEnumerator LoadNecessaryRes(StateChangeCallBack callBack)
	{
		necessaryResList.Clear();
		string necessaryResUrl = AssetBundlePath.GetStreamingAssetsPath() + "NecessaryRes.txt";
		yield return StartCoroutine(DownLoad(necessaryResUrl, delegate(WWW necessaryRes)
		                               {
			if (string.IsNullOrEmpty(necessaryRes.error))
			{
				string[] resNameList = necessaryRes.text.Split(new char[] {'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);
				necessaryResList = new List<string>(resNameList);

				TDDebug.LogLoad("LoadnecessaryRes Success", DebugLevel.Info);
			}
			else
			{
				TDDebug.LogLoad("LoadnecessaryRes Error: " + necessaryRes.error, DebugLevel.Error);
			}
		}));
		
		if (callBack != null)
		{
			callBack();
		}
	}

	/// <summary>
	/// Fetches the branch-specific download list text and passes it to
	/// DownloadCondition.StartDownloadFromServer.
	/// </summary>
	public void StartStepDownLoad()
	{
		string nextLoadPanelUrl = string.Format(DownloadManager.resouceServer + "/MD5/downloadres{0}.txt", "_" + DownloadManager.resoruceBanch);
		StartCoroutine(DownloadManager.instance.LoadText(nextLoadPanelUrl, DownloadCondition.instance.StartDownloadFromServer));
	}
    
    /// <summary>
    /// Same as StartStepDownLoad, but fetches the list without the branch suffix.
    /// </summary>
    public void StartStepDownLoadCompatibility()
	{
		string nextLoadPanelUrl = string.Format(DownloadManager.resouceServer + "/MD5/downloadres{0}.txt", string.Empty);
		StartCoroutine(DownloadManager.instance.LoadText(nextLoadPanelUrl, DownloadCondition.instance.StartDownloadFromServer));
	}

	/// <summary>
	/// Compares the branch name string with the local version code; contentEqual also counts an
	/// equal string as newer.
	/// </summary>
	public bool CompareVersionFast(bool contentEqual = false)
	{
		if (contentEqual)
		{
			return DownloadManager.resoruceBanch.CompareTo(localVersioncode) >= 0;
		}	
		return DownloadManager.resoruceBanch.CompareTo(localVersioncode) > 0;
	}

	/// <summary>
	/// For each server entry: a name missing from finalResMap goes to DownloadCondition. A
	/// differing MD5 on a package asset queues a download and adds its size. A differing MD5 on a
	/// persistent-only asset drops it from both maps so it is no longer loaded. Matching MD5s are
	/// left alone. The server version code is adopted either way. When anything was queued, the
	/// local manifest tag is updated and the player is asked to confirm.
	/// </summary>
	public bool CompareVersionWithServer()
	{
		//资源按照资源包分
		downloadSizeTotal = 0;
		foreach (var kvp in serverResVersionMap)
		{
			string queryName = kvp.Key;
			string md5Value = kvp.Value.md5;
			if (!finalResMap.ContainsKey(queryName))
			{
				DownloadCondition.instance.AddDownloadFile(queryName);
				continue;
			}
			
			AssetSheetOneLine out_line;
			finalResMap.TryGetValue(queryName, out out_line);
			
			if (!md5Value.Equals(out_line.md5))
			{
				if (packageResVersionMap.ContainsKey(queryName))
				{
					//包内的资源如果md5对不上，那么需要重新更新
					needDownFiles.Add(kvp.Value);
					downloadSizeTotal += kvp.Value.size;
					
					TDDebug.LogLoad("需要热更下载 " + queryName + " local md5=" + out_line.md5 + " serverMD5=" + md5Value, DebugLevel.Info);
				}
				else
				{
					if (persitentResVersionMap.ContainsKey(queryName))
					{
						persitentResVersionMap.Remove(queryName);
					}
					finalResMap.Remove(queryName);
				}
			}
		}

		DownloadCondition.instance.SortDownloadFileOrder();
		
		downloadCountTotal = needDownFiles.Count;
		localVersioncode = serverVersionCode;
		
		if (downloadCountTotal > 0)
		{
			ReplaceLocalMd5Version(serverVersionCode);
			SetUpdateInfo();
			Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.CheckResource);
		}
		UISplashPanel.SetBundleVersion();

		// The result is also stored in the static NeedUpdateLocalVersionFile flag.
		return NeedUpdateLocalVersionFile = downloadCountTotal > 0;
	}

	/// <summary>
	/// Takes files from the front of the queue and downloads each from "/Res/" plus its MD5 path.
	/// Successes are written to disk, failures are kept for the retry pass. CallBackLoadDone runs
	/// only when a pass ends with no failures or with retries used up. If the queue is empty at the
	/// start, the loop never runs and the callback is never invoked.
	/// </summary>
	private IEnumerator DownloadResUpate(StateChangeCallBack CallBackLoadDone)
	{
		while (needDownFiles.Count > 0)
		{
			AssetSheetOneLine sheetLine = needDownFiles[0];
			string file = sheetLine.GetDownLoadMd5Path();
			needDownFiles.RemoveAt(0);
			string url = DownloadManager.resouceServer + "/Res/" + file;

			TDDebug.LogLoad("下载 " + url, DebugLevel.Detail);

			downloadCountCur++;
			
			TDDebug.LogLoad("DownLoadSizeCur " + downloadCountCur, DebugLevel.Info);
			
			WWW www = new WWW(url);
			yield return www;
			if (string.IsNullOrEmpty(www.error))
			{
				TDDebug.LogLoad("下载成功 filename " + sheetLine.fileName + "Success", DebugLevel.Info);
				ReplaceLocalRes(sheetLine.fileName, www.bytes, sheetLine, serverVersionCode);
				// Only names already in finalResMap are switched to the new persistent entry here;
				// the deferred manifest write in Update adds missing names.
				if(finalResMap.ContainsKey(sheetLine.fileName))
				{
					sheetLine.loadType = AssetSheetOneLine.LoadArea.Persistent;
					finalResMap[sheetLine.fileName] = sheetLine;
				}
                if (sheetLine.fileName.IndexOf("SimplifiedChinese") > -1)
                {
                    DownloadManager.resourceUpdated_language = true;
                }
			}
			else
			{
				Debug.LogError("下载失败 filename " + sheetLine.fileName + " URL=" + www.url + " Error:" + www.error);
				downloadFailFiles.Add(sheetLine);
			}
			
			// The end of a pass is checked after every file. Moving the failures back into the
			// queue keeps the while loop running for another pass.
			if (needDownFiles.Count == 0)
			{
				if (downloadFailFiles.Count > 0 && trytimes <= TRYTIME_MAX)
				{
					needDownFiles.AddRange(downloadFailFiles);
					downloadFailFiles.Clear();
					TDDebug.LogLoad("重试下载下载次数 " + trytimes, DebugLevel.Detail);
					trytimes ++;
				}
				else
				{
					TDDebug.LogLoad("下载完毕 " + trytimes, DebugLevel.Detail);
					Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.AfterDownLoad);
					downloadFailFiles.Clear();

					if (CallBackLoadDone != null)
					{
						CallBackLoadDone();
					}
					trytimes = 0;
				}
			}
			UILoadingPanel.ShowDownload(downloadCountCur, downloadCountTotal);
		}
	}

	public IEnumerator DownLoad(string url, HandleFinishDownload finishFun)
	{
		TDDebug.LogLoad("下载 " + url, DebugLevel.Detail);
		WWW www = new WWW(url);
		yield return www;
		if (www.isDone)
		{
			if (finishFun != null)
			{
				finishFun(www);
			}
		}
	}

	/// <summary>
	/// Reads the text between the first '[' and the first ']'. For "[1]", the substring (0, 2) is
	/// "[1", which becomes "1" and sets the flag true; any other non-empty value sets it false.
	/// </summary>
	private void SetIfForceUpdateResource(string content)
	{
		if ((content == null) || content.Length == 0)
		{
			return;
		}
		
		int beginIndex = content.IndexOf('[');
		if (beginIndex != -1)
		{
			int endIndex = content.IndexOf(']');
			string tmpForceUpdate = content.Substring(beginIndex, endIndex - beginIndex).Replace("[", string.Empty).Trim();
			
			if (!string.IsNullOrEmpty(tmpForceUpdate))
			{
				forceUpdateResource = (tmpForceUpdate == "1");
			}
		}
	}

	public void ParseVersionFile(string content, Dictionary<string, AssetSheetOneLine> dict, out string versionCode)
	{
		versionCode = string.Empty;
		if((content == null) || content.Length == 0)
		{
			return;
		}

		int beginIndex = content.IndexOf('<');
		if (beginIndex != -1)
		{
			int endIndex = content.IndexOf('>');
			string tmpVersionCode = content.Substring(beginIndex, endIndex - beginIndex).Replace("<", string.Empty).Trim();
			if (!string.IsNullOrEmpty(tmpVersionCode))
			{
				versionCode = tmpVersionCode;
			}
		}
		
		// Splitting on '\n' alone leaves a trailing '\r' in the size field, which int.TryParse's
		// default style accepts as trailing white space.
		string[] lineStringList = content.Split(new char[]{ '\n' });
		for (int i = 1; i != lineStringList.Length; ++i)
		{
			AssetSheetOneLine line = ResourceManager.ParseLine(lineStringList[i]);
			if (line != null)
			{
				if (!dict.ContainsKey(line.fileName))
				{
					dict.Add(line.fileName, line);
				}
				else
				{
					TDDebug.LogLoad(line.fileName + " is already in dict", DebugLevel.Warning);
				}
			}
		}
	}

	/// <summary>
	/// Expects "folder/name@md5@size" with at least three '@' fields; for "Res/ui/a.bundle@abc@120"
	/// this gives path "Res/ui/", fileName "a.bundle", md5 "abc" and size 120. A path without '/'
	/// leaves fileName null and the line is rejected. A size that does not parse stays 0.
	/// </summary>
	public static AssetSheetOneLine ParseLine(string lineString)
	{
		string[] splitAll = lineString.Split(new char[] {'@'});
		if (splitAll.Length > 2)
		{
			AssetSheetOneLine sheetLine = new AssetSheetOneLine();

            string[] splitPath = splitAll[0].Split(new char[] { '/' });
            if (splitPath.Length > 1)
            {
                for (int i = 0, j = splitPath.Length - 1; i < j; ++i)
                {
                    sheetLine.path += splitPath[i] + "/";
                }
                sheetLine.fileName = splitPath[splitPath.Length - 1].Trim();
            }
			
			sheetLine.md5 = splitAll[1];
			int.TryParse(splitAll[2], out sheetLine.size);
			if (string.IsNullOrEmpty(sheetLine.fileName) || !IsPlainFileName(sheetLine.fileName))
			{
				TDDebug.LogLoad("ParseLine Error: " + lineString, DebugLevel.Warning);
				return null;
			}
			return sheetLine;
		}
		return null;
	}

	/// <summary>
	/// Rejects ".", "..", invalid file-name characters and both slash kinds, so the name, appended
	/// to a folder path, names a file directly in that folder.
	/// </summary>
	private static bool IsPlainFileName(string fileName)
	{
		return fileName != "." && fileName != ".."
			&& fileName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
			&& fileName.IndexOfAny(new char[] { '/', '\\' }) < 0;
	}

	/// <summary>
	/// Treats the summed sizes as bytes, so 3,145,728 gives 3.00 MB. On Wi-Fi, or at 1 MB or less,
	/// the update is accepted at once. Otherwise a dialog opens whose buttons call the named
	/// methods on this gameObject.
	/// </summary>
	void SetUpdateInfo()
	{
		float totalSizeMB = downloadSizeTotal/(1024.0f*1024.0f);
		if (MUtils.HaveWifi())
		{
			UpdateNewResource();
		}
		else
		{
			if (totalSizeMB > 1.0)
			{
				UIPanelManagerGlobal.instance.OpenPanel("Global/UILogPanel", LogPanelType.type_01, string.Format(StormLocalization.GetGULK("UpdateVersion_NoWifi_Des"), downloadCountTotal, totalSizeMB.ToString("f2")), gameObject, "UpdateNewResource", "CancelUpdateNewResource");
			}
			else
			{
				UpdateNewResource();
			}
		}
	}

	/// <summary>
	/// Only UpdateNewResource changes this state here; the cancel path quits the application
	/// instead of recording a cancel.
	/// </summary>
	public static int updateState = 0;
	const int UPDATE_NOSTATE = 0;
	const int UPDATE_UPDATESTATE = 1;
	const int UPDATE_CANCELSTATE = 2;

	public bool IsChoosedUpdateState()
	{
		return (updateState != UPDATE_NOSTATE);
	}

	public bool ChoosedUpdate()
	{
		if (updateState == UPDATE_UPDATESTATE)
		{
			return true;
		}
		return false;
	}

	void UpdateNewResource()
	{
		updateState = UPDATE_UPDATESTATE;
	}

	void CancelUpdateNewResource()
	{
		Application.Quit();
	}
	
	void AppendVersionFileOut(AssetSheetOneLine line)
	{
		localversions.Append(line.GetFullPath() + "\n");
	}

	/// <summary>
	/// The name must be in the server manifest; GetMD5Content returns null otherwise, and reading
	/// md5line.fileName would then throw. The server version code becomes the manifest version.
	/// </summary>
	public void ReplaceLocalRes(string fileName, byte[] data)
	{
		AssetSheetOneLine md5line = GetMD5Content(fileName);
		ReplaceLocalRes(md5line.fileName, data, md5line, serverVersionCode); 
	}

	public void ReplaceLocalRes(string fileName, byte[] data, AssetSheetOneLine md5line, string versionCode, string outpackagePath = null)
	{
		string fileUrl;
		if(outpackagePath == null)
		{
			fileUrl = AssetBundlePath.GetOutPackagePath(false) + fileName;
		}
		else
		{
			fileUrl = outpackagePath + fileName;
		}
		if (Application.platform == RuntimePlatform.WindowsEditor ||
			Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.OSXEditor || 
			Application.platform == RuntimePlatform.WindowsPlayer)
		{
			fileUrl = fileUrl.Replace("file://", string.Empty);	
		}
		
		FileInfo t = new FileInfo(fileUrl);
		if (t.Exists)
		{
			File.Delete(fileUrl);
		}
		
		FileStream fs = t.Create();
		fs.Write(data, 0, data.Length);
		fs.Close();
		fs.Dispose();

		WaitToWriteFileMd5Info(fileName, md5line, versionCode, outpackagePath);
	}

	void WaitToWriteFileMd5Info(string fileName, AssetSheetOneLine md5line, string versionCode, string outpackagePath = null)
	{
		WaitFOWriteData tmpWirteData;
		tmpWirteData = new WaitFOWriteData();
		tmpWirteData.fileName = fileName;
		tmpWirteData.md5line = md5line;
		tmpWirteData.versionCode = versionCode;
		tmpWirteData.outpackagePath = outpackagePath;

		waitForWriteList.Enqueue(tmpWirteData);
	}

	/// <summary>
	/// Drains the whole queue each frame, so every file written since the last frame has its
	/// manifest line rewritten together.
	/// </summary>
	void Update ()
	{
		while (waitForWriteList.Count > 0)
		{
			WaitFOWriteData tmpWaitForWriteData = waitForWriteList.Dequeue();
			ReplaceFileMd5InfoInTxt(tmpWaitForWriteData.fileName, tmpWaitForWriteData.md5line, tmpWaitForWriteData.versionCode, tmpWaitForWriteData.outpackagePath);
		}
	}

    /// <summary>
    /// Deletes the asset file, then removes from the manifest the text starting at the first match
    /// of the entry's full path through its newline, or through the end when it is the last line.
    /// Replace removes every identical copy of that line. Nothing happens to the manifest if it
    /// does not exist.
    /// </summary>
    void DeletePesistentFile(string fileName, AssetSheetOneLine md5line, string outpackagePath = null)
    {
        string md5FilePath;
        string fileUrl;
        if (outpackagePath == null)
        {
            md5FilePath = AssetBundlePath.GetOutPackagePath(false) + md5FileName + ".txt";
            fileUrl = AssetBundlePath.GetOutPackagePath(false) + fileName;
        }
        else
        {
            md5FilePath = outpackagePath + md5FileName + ".txt";
            fileUrl = outpackagePath + fileName;
        }

        fileUrl = fileUrl.Replace("file://", string.Empty);
        
        FileInfo t = new FileInfo(fileUrl);
        if (t.Exists)
        {
            t.Delete();
        }
        
        md5FilePath = md5FilePath.Replace("file://", string.Empty);
        FileInfo md5FileInfo = new FileInfo(md5FilePath);
        if (md5FileInfo.Exists)
        {
            FileStream fileStreamerRead = new FileStream(md5FilePath, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fileStreamerRead);
            string content = sr.ReadToEnd();
            
            int fileNameIndex = content.IndexOf(md5line.GetFullPath());
            if (fileNameIndex != -1)
            {
                string frontString = content.Substring(fileNameIndex);
                int endLineIndex = frontString.IndexOf('\n');
                string oldLine = string.Empty;
                if (endLineIndex > -1)
                {
                    oldLine = content.Substring(fileNameIndex, endLineIndex + 1);
                }
                else
                {
                    oldLine = content.Substring(fileNameIndex);
                }
                content = content.Replace(oldLine, string.Empty);
                sr.Close();
                fileStreamerRead.Close();
                
                
                FileStream fileStreamerWrite = new FileStream(md5FilePath, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fileStreamerWrite);
                sw.Write(content);
                sw.Close();
                fileStreamerWrite.Close();
            }
        }
    }

	/// <summary>
	/// Updates the manifest in one of three ways. An existing line found by full path is replaced
	/// up to its newline. A missing line is appended. A missing manifest is created, with the
	/// "&lt;code&gt;" tag as its first line. Finally, the asset is marked Persistent in
	/// finalResMap, or added to it when absent.
	/// </summary>
	void ReplaceFileMd5InfoInTxt(string fileName, AssetSheetOneLine md5line, string versionCode, string outpackagePath = null)
	{
		string md5FilePath;
		if(outpackagePath == null)
		{
			md5FilePath = AssetBundlePath.GetOutPackagePath(false) + md5FileName + ".txt";
		}
		else
		{
			md5FilePath = outpackagePath + md5FileName + ".txt";
		}
		
		md5FilePath = md5FilePath.Replace("file://", string.Empty);
		FileInfo md5FileInfo = new FileInfo(md5FilePath);
		if (md5FileInfo.Exists)
		{
			FileStream fileStreamerRead = new FileStream(md5FilePath, FileMode.Open, FileAccess.Read);
			StreamReader sr = new StreamReader(fileStreamerRead);
			string content = sr.ReadToEnd();

			//优先找文件的路径加名字
			int fileNameIndex = content.IndexOf(md5line.GetFullPath());
			if (fileNameIndex != -1)
			{
				string frontString = content.Substring(fileNameIndex);
				int endLineIndex = frontString.IndexOf("\n");
				string oldLine = content.Substring(fileNameIndex, endLineIndex);
				string newLine = md5line.GetFullPath() + "@" + md5line.md5 + "@" + md5line.size.ToString();
				content = content.Replace(oldLine, newLine);
				sr.Close();
				fileStreamerRead.Close();
				
				
				FileStream fileStreamerWrite = new FileStream(md5FilePath, FileMode.Create, FileAccess.Write);
				StreamWriter sw = new StreamWriter(fileStreamerWrite);
				sw.Write(content);
				sw.Close();
				fileStreamerWrite.Close();
			}
			else
			{
				sr.Close();
				fileStreamerRead.Close();
				
				// OpenWrite does not truncate, but the new text begins with the old text and is
				// longer, so writing from offset 0 overwrites the whole file.
				FileStream fsWrite = md5FileInfo.OpenWrite();
				StringBuilder strb = new StringBuilder(content);
				strb.Append(md5line.GetFullPath()).Append("@").Append(md5line.md5).Append("@").Append(md5line.size.ToString()).Append("\n");
				byte[] data = Encoding.UTF8.GetBytes(strb.ToString());
				
				fsWrite.Write(data, 0, data.Length);
				fsWrite.Flush();
				fsWrite.Close();
			}
		}
		else
		{
			StringBuilder strb = new StringBuilder();
			strb.Append(string.Format("<{0}>", versionCode)).Append("\n");
			strb.Append(md5line.GetFullPath()).Append("@").Append(md5line.md5).Append("@").Append(md5line.size.ToString()).Append("\n");
			FileStream fw = new FileStream(md5FilePath, FileMode.Create);
			byte[] data = Encoding.UTF8.GetBytes(strb.ToString());

			fw.Write(data, 0, data.Length);
			fw.Flush();
			fw.Close();
		}

		//更新资源加载路径Map
		if(finalResMap.ContainsKey(fileName))
		{
			finalResMap[fileName].loadType = AssetSheetOneLine.LoadArea.Persistent;
		}
		else
		{
			md5line.loadType = AssetSheetOneLine.LoadArea.Persistent;
			finalResMap.Add(fileName, md5line);
		}
	}
	
	/// <summary>
	/// Reads the current "&lt;...&gt;" tag into persistentVersionCode before swapping it, so the
	/// value searched for matches what is on disk. Nothing changes if the manifest is missing or
	/// has no tag.
	/// </summary>
	void ReplaceLocalMd5Version(string newVersionCode)
	{
		//NOTE: 把本地存储的最新版本文件里的版本号替换成新的
		string md5FilePath = AssetBundlePath.GetOutPackagePath(true) + md5FileName + ".txt";
		
		md5FilePath = md5FilePath.Replace("file://", string.Empty);
		FileInfo md5Fileinfo = new FileInfo(md5FilePath);
		if (md5Fileinfo.Exists)
		{
			FileStream fileStreamerRead = new FileStream(md5FilePath, FileMode.Open, FileAccess.Read);
			StreamReader sr = new StreamReader(fileStreamerRead);
			string oldString = sr.ReadToEnd();
			
			int beginIndex = oldString.IndexOf('<');
			if (beginIndex != -1)
			{
				int endIndex = oldString.IndexOf('>');
				string tmpVersionCode = oldString.Substring(beginIndex, endIndex - beginIndex).Replace("<", string.Empty).Trim();
				if (!string.IsNullOrEmpty(tmpVersionCode))
				{
					persistentVersionCode = tmpVersionCode;
				}
			}
			
			if (!string.IsNullOrEmpty(persistentVersionCode))
			{
				// Only the first occurrence, the one in the version tag on the first line, is
				// swapped, so a matching substring in a checksum or path stays as it is.
				int fileNameIndex = oldString.IndexOf(persistentVersionCode);
				if (fileNameIndex != -1)
				{
					oldString = oldString.Remove(fileNameIndex, persistentVersionCode.Length).Insert(fileNameIndex, newVersionCode);
					sr.Close();
					fileStreamerRead.Close();
					
					
					// FileMode.Create truncates, so a shorter new code leaves no old bytes behind.
					FileStream fileStreamerWrite = new FileStream(md5FilePath, FileMode.Create, FileAccess.Write);
					StreamWriter sw = new StreamWriter(fileStreamerWrite);
					sw.Write(oldString);
					sw.Close();
					fileStreamerWrite.Close();
					
					persistentVersionCode = newVersionCode;
				}
				else
				{
					sr.Close();
				}
			}
		}
	}

	/// <summary>
	/// Deletes the persistent manifest if it exists, leaving the asset files in place.
	/// </summary>
	void DeletePersistentMD5File()
	{
		string md5FilePath = AssetBundlePath.GetOutPackagePath(true) + md5FileName + ".txt";
		
		md5FilePath = md5FilePath.Replace("file://", string.Empty);
		FileInfo md5Fileinfo = new FileInfo(md5FilePath);
		if(md5Fileinfo.Exists)
		{
			md5Fileinfo.Delete();
		}
	}

	/// <summary>
	/// Requires Awake to have run, since it goes through the static instance without a null check.
	/// </summary>
	public static void CompareAssetVersionWithServer()
	{
		instance.CompareVersionWithServer();
	}

	public static void ToDownloadResource(StateChangeCallBack CallBackLoadDone)
	{
		instance.StartCoroutine(instance.DownloadResUpate(CallBackLoadDone));
	}

	/// <summary>
	/// The offline debug flag short-circuits to true. Otherwise both version maps must already be
	/// loaded, since they start null and ContainsKey would then throw.
	/// </summary>
	public bool CheckTheResExistLocal(string name)
	{
		if (TDDebug.DonotCheckRes_WorkOffline)
		{
			return true;
		}

		if (packageResVersionMap.ContainsKey(name))
		{
			return true;
		}

		if (persitentResVersionMap.ContainsKey(name))
		{
			return true;
		}

		if (finalResMap.ContainsKey(name))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns false until LoadServerVersion has created the map.
	/// </summary>
	public bool CheckTheResExistServer(string name)
	{
		if (serverResVersionMap == null)
		{
			return false;
		}
		if (serverResVersionMap.ContainsKey(name))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns null before LoadServerVersion runs or when the name is absent from the server
	/// manifest.
	/// </summary>
	public AssetSheetOneLine GetMD5Content(string name)
	{
		if (serverResVersionMap != null)
		{
			if (serverResVersionMap.ContainsKey(name))
			{
				return serverResVersionMap[name];
			}
		}
		return null;
	}
}

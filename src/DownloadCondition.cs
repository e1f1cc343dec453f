using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Background download of the resources that the server lists and the client has never had. The
/// version check hands them over here instead of holding up start-up with them; they are fetched
/// one by one once the game can be entered, those named in the server's download list first and
/// in its order. A file that the game has meanwhile loaded on demand is skipped, and one that
/// fails stays to be loaded on demand.
/// </summary>
public class DownloadCondition
{
	public static readonly DownloadCondition instance = new DownloadCondition();

	private List<string> downloadFiles = new List<string>();
	private List<string> downloadOrder = new List<string>();
	private bool downloading = false;

	public void AddDownloadFile(string fileName)
	{
		if (!downloadFiles.Contains(fileName))
		{
			downloadFiles.Add(fileName);
		}
	}

	public void SortDownloadFileOrder()
	{
		List<string> sorted = new List<string>();
		foreach (string fileName in downloadOrder)
		{
			if (downloadFiles.Contains(fileName) && !sorted.Contains(fileName))
			{
				sorted.Add(fileName);
			}
		}
		foreach (string fileName in downloadFiles)
		{
			if (!sorted.Contains(fileName))
			{
				sorted.Add(fileName);
			}
		}
		downloadFiles = sorted;
	}

	/// <summary>
	/// Takes the server's download list (null when it could not be loaded), one file a line, as a
	/// plain name or as a version-file line, then starts the download.
	/// </summary>
	public void StartDownloadFromServer(string resText)
	{
		downloadOrder.Clear();
		if (!string.IsNullOrEmpty(resText))
		{
			foreach (string line in resText.Split(new char[] {'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries))
			{
				AssetSheetOneLine sheetLine = ResourceManager.ParseLine(line);
				string fileName = sheetLine != null ? sheetLine.fileName : line.Trim();
				if (fileName.Length > 0)
				{
					downloadOrder.Add(fileName);
				}
			}
		}
		SortDownloadFileOrder();
		StartDownloadFile();
	}

	public void StartDownloadFile()
	{
		if (downloading || downloadFiles.Count == 0)
		{
			return;
		}
		downloading = true;
		ResourceManager.GetInstance().StartCoroutine(DownloadFiles());
	}

	private IEnumerator DownloadFiles()
	{
		while (downloadFiles.Count > 0)
		{
			string fileName = downloadFiles[0];
			downloadFiles.RemoveAt(0);
			if (ResourceManager.finalResMap.ContainsKey(fileName))
			{
				continue;
			}
			AssetSheetOneLine sheetLine = ResourceManager.GetInstance().GetMD5Content(fileName);
			if (sheetLine == null)
			{
				continue;
			}

			WWW www = new WWW(DownloadManager.resouceServer + "/Res/" + sheetLine.GetDownLoadMd5Path());
			yield return www;
			if (string.IsNullOrEmpty(www.error))
			{
				ResourceManager.GetInstance().ReplaceLocalRes(fileName, www.bytes);
			}
			else
			{
				TDDebug.LogLoad("DownloadCondition failed " + fileName + " Error:" + www.error, DebugLevel.Warning);
			}
		}
		downloading = false;
	}
}

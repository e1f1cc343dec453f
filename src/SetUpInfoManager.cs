using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The service addresses the settings panel shows (forum, QQ group, bug report). Main adds it at
/// start; RequestSetupInfo (sent once the role is loaded, and when the settings open) reads them
/// from the shipped "SetupInfo.txt" in the streaming assets, "key = value" lines with the keys
/// bbs, qq and bugReport.
/// </summary>
public class SetUpInfoManager : MonoBehaviour
{
    public const string SETUP_INFO_FILE = "SetupInfo.txt";

    private static SetUpInfoManager instance;

    public static SetUpInfoManager GetInstance()
    {
        return instance;
    }

    private Dictionary<string, string> info = new Dictionary<string, string>();
    private bool requesting = false;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public void RequestSetupInfo()
    {
        if (requesting)
        {
            return;
        }
        requesting = true;
        StartCoroutine(LoadSetupInfo(MUtils.AdaptUrlForPlatform(Path.Combine(Application.streamingAssetsPath, SETUP_INFO_FILE))));
    }

    private IEnumerator LoadSetupInfo(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        requesting = false;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogWarning("SetUpInfoManager: " + url + " " + www.error);
            yield break;
        }
        info.Clear();
        foreach (string raw in www.text.Split('\n'))
        {
            string line = raw.Trim();
            int eq = line.IndexOf('=');
            if (line.StartsWith("#") || eq <= 0)
            {
                continue;
            }
            info[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
        }
    }

    public string GetBBSAddress()
    {
        return Get("bbs");
    }

    public string GetQQAddress()
    {
        return Get("qq");
    }

    public string GetBugReportAddress()
    {
        return Get("bugReport");
    }

    private string Get(string key)
    {
        string value;
        return info.TryGetValue(key, out value) ? value : string.Empty;
    }
}

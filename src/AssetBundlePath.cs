using System.IO;
using UnityEngine;

/// <summary>
/// Where the game's asset bundles and resource files are: the streaming-assets folder shipped in
/// the package, and the out-package folder under the persistent data path that downloaded updates
/// are written to. AssetBundleLoader derives from it for the names of its fixed bundles; each
/// bundle file is its bundle name plus ".unity3d".
/// </summary>
public class AssetBundlePath : MonoBehaviour
{
    public const string LEVEL_ASSETBUNDLE_PREFIX = "level_";

    public const string MAIN_CITY_UI = "MainCityUI.unity3d";

    public const string BATTLE_UI = "BattleUI.unity3d";

    public const string STATIC_DATA_CENTER = "StaticDataCenter.unity3d";

    public const string SETTING_FILE = "Setting.txt";

    /// <summary>
    /// The streaming-assets folder, ending in '/': version lists and other plain files.
    /// </summary>
    public static string GetStreamingAssetsPath()
    {
        return Application.streamingAssetsPath + "/";
    }

    /// <summary>
    /// The folder of the asset bundles shipped in the package, ending in '/'.
    /// </summary>
    public static string GetStreamingAssetbuddleResourcePath()
    {
        return GetStreamingAssetsPath();
    }

    /// <summary>
    /// The out-package folder, ending in '/', as a file:// URL unless asked for as a plain path;
    /// callers that write files strip the protocol themselves.
    /// </summary>
    public static string GetOutPackagePath(bool asUrl = true)
    {
        string path = Application.persistentDataPath + "/";
        return asUrl ? "file://" + path : path;
    }

    public static string GetSettingAssetPath()
    {
        return GetStreamingAssetsPath() + SETTING_FILE;
    }

    /// <summary>
    /// The folder holding the named update-language file: the out-package copy when one was
    /// downloaded, else the one shipped in streaming assets.
    /// </summary>
    public static string GetGameUpdateLanguageAssetPath(string languageName)
    {
        if (File.Exists(GetOutPackagePath(false) + languageName))
        {
            return GetOutPackagePath(false);
        }
        return GetStreamingAssetsPath();
    }
}

/*
 * Checks whether the installed app is older than the version the server reports. If it is, the
 * game is paused and a panel opens whose buttons either open the package download URL and quit, or
 * just quit. SetUpdateInfo stores the server values in static fields and runs the check; the
 * singleton is set in Awake.
 */
using UnityEngine;

public class UpdateVersionManager : MonoBehaviour 
{
	private const int UPDATE_NOSTATE = 0;
	private const int UPDATE_UPDATESTATE = 1;
	private const int UPDATE_CANCELSTATE = 2;

	public static string appVersion;
	public static bool forceUpdate;
	public static string forceUpdateDesc;
	public static string packageSize;
	public static string downloadPackageUrl;

	public static int updateState = 0;

	private static UpdateVersionManager instance;

	public static UpdateVersionManager GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// forceUpdate is always set true here. The two panel texts differ only in that the no-Wi-Fi
	/// one also shows the package size.
	/// </summary>
	public bool SetUpdateInfo(string version, string size, string downloadUrl, string desc)
	{
		appVersion = version;
		forceUpdate = true;
		packageSize = size;
		downloadPackageUrl = downloadUrl;
		forceUpdateDesc = desc;
		
		bool ret = CheckIfAppShouldUpdate();
		if(ret)
		{
			Main.Pause();
			
			if (MUtils.HaveWifi())
			{
				UIPanelManagerGlobal.instance.OpenPanel("Global/UIUpdateVersionPanel", string.Format(StormLocalization.GetGULK("UpdateVersion_Wifi_Des"), appVersion, forceUpdateDesc), gameObject, "UpdateNewVersion", "CancelUpdateNewVersion");
			}
			else
			{
				UIPanelManagerGlobal.instance.OpenPanel("Global/UIUpdateVersionPanel", string.Format(StormLocalization.GetGULK("UpdateVersion_No_Wifi_Des"), packageSize, appVersion, forceUpdateDesc), gameObject, "UpdateNewVersion", "CancelUpdateNewVersion");
			}
		}
		return ret;
	}

	public void SetLoadPackageSize(string size, string downloadUrl)
	{
	}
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

	/// <summary>
	/// The URL is opened before quitting so the store or download page is launched first.
	/// </summary>
	private void UpdateNewVersion()
	{
		updateState = UPDATE_UPDATESTATE;
		Application.OpenURL(downloadPackageUrl);
		Application.Quit();
	}
	
	private void CancelUpdateNewVersion()
	{
		updateState = UPDATE_CANCELSTATE;
		Application.Quit();
	}

	/// <summary>
	/// A missing Main or an empty server version means no update; an empty local bundle version
	/// always means update. The last check is a culture-sensitive string comparison, so "1.10"
	/// against "1.9" compares '1' with '9' and counts as older.
	/// </summary>
	public bool CheckIfAppShouldUpdate()
	{
		if(Main.GetInstance() == null)
		{
			return false;
		}
		
		if(string.IsNullOrEmpty(appVersion))
		{
			return false;
		}
		
		if(string.IsNullOrEmpty(Main.GetInstance().BundleVersion))
		{
			return true;
		}

		return (string.Compare(Main.GetInstance().BundleVersion, appVersion) == -1);
	}
}

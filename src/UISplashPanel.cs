/*
 * Shows the app version, plus the resource version once it is known, on the splash screen through
 * a static instance that exists between Awake and OnDestroy.
 */
using UnityEngine;

public class UISplashPanel : UIPanelCtrlBase
{
	public UILabel lblBundleVersion;
	public static UISplashPanel instance;

	void Awake()
	{
		instance = this;
	}

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        SetBundleVersion();
    }

	void OnDestroy()
	{
		instance = null;
	}

	public static void SetBundleVersion()
	{
		// Does nothing when no panel is live. The text is "App: " plus the bundle version, with "
		// Res: " and the resource version added when the resource version is non-empty.
		if(instance == null)
			return;

		string bundleVersion = Main.GetInstance().BundleVersion;
		string resVersion = ResourceManager.ResVersioncode;

		if(string.IsNullOrEmpty(resVersion))
		{
			bundleVersion = string.Format("App: {0}", bundleVersion);
		}
		else
		{
			bundleVersion = string.Format("App: {0} Res: {1}", bundleVersion, resVersion);
		}

		instance.lblBundleVersion.text = bundleVersion;
	}
}

/*
 * Gives static entry points for login, user center, exit, store setup, payment and sharing; in
 * this code each of these only writes a log line naming the call and ignores its arguments. It
 * also holds a shared bridge built from a Java class name, saves a PNG of the current screen to
 * persistent storage, and returns fixed values for the support checks and the channel ID.
 */
using UnityEngine;
using System.IO;

public class SkyLineGameSdk
{
	public static void UserLogin()
	{
		Debug.Log("Call:UserLogin");
	}

	public static void GotoUserCenter()
	{
		Debug.Log("Call:GotoUserCenter");
	}

	public static void UpdateUserInfo()
	{
		Debug.Log("Call:UpdateUserInfo");
	}

	public static void OnExit()
	{
		Debug.Log("Call:OnExit");
	}

	public static void Logout()
	{
		Debug.Log("Call:Logout");
	}

	public static void GooglePlaySDKInit()
	{
		Debug.Log("Call:GooglePlaySDKInit");
	}

	public static void GooglePlayPay(string cporderid, string productId, string price, string merpriv)
	{
		Debug.Log("Call:GooglePlayPay");
	}

	public static void OneStoreSDKInit()
	{
		Debug.Log("Call:OneStoreSDKInit");
	}

	public static void OneStorePay(string cporderid, string productId, string describe, string merpriv, int price)
	{
		Debug.Log("Call:OneStorePay");
	}

	public static void CulturelandSDKInit()
	{
		Debug.Log("Call:CulturelandSDKInit");
	}

	public static void CulturelandPay(string cporderid, string productId, string productName, string price, string description, string merpriv)
	{
		Debug.Log("Call:CulturelandPay");
	}

	public static void FaceBookShare(string contetntUrl, string contentTitle, string contentDes, CommonDefine.voidfunc callback)
	{
		Debug.Log("Call:FaceBookShare");
	}

	public static void SkyLinePayForIOS(string cporderid, string productid, string merpriv)
	{
		Debug.Log("Call:SkyLineIOSPay");
	}
	
	private const string SDK_JAVA_CLASS = "com.dratavo.skyline.SkyLineGameSdk";
	/// <summary>
	/// Static, so one bridge is built from the class name above when the type is first used and is
	/// shared by all callers.
	/// </summary>
	public static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge(SDK_JAVA_CLASS);

	private CommonDefine.voidfunc facebooksharecallback;

	/// <summary>
	/// Runs the saved callback before clearing the field, so each stored callback fires at most
	/// once.
	/// </summary>
	void FaceBookShareCallback()
	{
		facebooksharecallback();
		facebooksharecallback=null;
	}

	public static bool isOpenUserCenterSupport()
	{
		Debug.Log("Unity3D isOpenUserCenterSupport calling...");
		return true;
	}

	public static void ScreenShot()
	{
		// The path is fixed, so each call overwrites the previous screenshot.
		string imagePath = Application.persistentDataPath + "/ScreenShot.png";

		try
		{
			int screenw = Screen.width;
			int screenh = Screen.height;
			Texture2D t = new Texture2D(screenw, screenh, TextureFormat.RGB24, false);
			// Copies the whole screen from the active render target; the PNG is encoded from this
			// read before Compress and Apply, so those later steps do not change the bytes
			// written.
			t.ReadPixels(new Rect(0, 0, screenw, screenh), 0, 0);
			byte[] bytes = t.EncodeToPNG();

			t.Compress(false);
			t.Apply();
			
			System.IO.File.WriteAllBytes(imagePath,bytes);
		}
		catch (System.Exception ex) {
			Debug.Log("ScreenCaptrueError:" + ex);
		}
		finally{
			Debug.Log("imagePath:" + imagePath);
		}
	}

	public static void SwitchUser()
	{
		Debug.Log("Unity3D SwitchUser");
	}

	public static void BindUser()
	{
		Debug.Log("Unity3D SwitchUser");
	}

	public static bool IsSupportBind()
	{
		return true;
	}

	public static string getChannelID()
	{
		Debug.Log("Unity3D getChannelID calling...");
		// Always returns an empty string, never null.
		return string.Empty;
	}
}

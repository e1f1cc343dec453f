/*
 * Entry points for the XMLY iOS channel; init, login and logout have empty bodies, and
 * pxUserLoginCenterServer forwards to XMLYIOSCallbackMessage's login request.
 */
using UnityEngine;

public class XMLYIOSSDK
{

	public void pxPlatformInit()
	{
	}

	public static void pxPlatformLogin()
	{
	}

	public static void pxPlatformLogout()
	{
	}

	private static void log(string info)
	{
		Debug.Log (info);
	}

	public static void pxUserLoginCenterServer()
	{
		XMLYIOSCallbackMessage.SendXMLYSDKLoginResultToServer();
	}
}

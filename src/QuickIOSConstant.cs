//-----------------------------------------------------------------------
// QuickIOSConstant: QuickIOSSDK Const Class
//-----------------------------------------------------------------------

using System;
using UnityEngine;

/// <summary>
/// Callback type names, each string equal to the name after the prefix.
/// </summary>
public class QuickIOSConstants
{
	//CallBack Type
	public const string CALLBACKTYPE_InitSDK = "InitSDK";
	public const string CALLBACKTYPE_Login = "Login";
	public const string CALLBACKTYPE_Logout = "Logout";
	public const string CALLBACKTYPE_Pay = "Pay";
	public const string CALLBACKTYPE_ExitSDK = "ExitSDK";
	public const string CALLBACKTYPE_SwitchUser = "SwitchUser";
}

/// <summary>
/// Result codes for the Quick callbacks; the handlers test only for SUCCESS (0) and treat any other
/// value as failure.
/// </summary>
public class QuickIOSErrorCode
{
	public const int QuickSDK_SDK_SUCCESS = 0;
	public const int QuickSDK_SDK_FAIL = 1;
}

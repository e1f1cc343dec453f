//-----------------------------------------------------------------------
// XMLYIOSConstant: XMLYIOSSDK Const Class
//-----------------------------------------------------------------------

using System;
using UnityEngine;

/// <summary>
/// Callback type names for the XMLY SDK, each string equal to the name after the prefix.
/// </summary>
public class XMLYIOSConstants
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
/// XMLY result codes; the callback handlers compare with the literal 0, which equals SUCCESS.
/// </summary>
public class XMLYIOSErrorCode
{
	public const int XMLYIOSSDK_SDK_SUCCESS = 0;
	public const int XMLYIOSSDK_SDK_FAIL = 1;
}

/*
 * Defines string constants whose names mark them as callback-type tags for payment, login, user
 * center, screenshot, binding and user switching.
 */
using UnityEngine;

public class SkyLineConstants
{
	public const string CALLBACKTYPE_SkyLinePay = "SkyLinePay";
	public const string CALLBACKTYPE_UserLogin = "UserLogin";
	public const string CALLBACKTYPE_GotoUserCenter = "GotoUserCenter";
	public const string CALLBACKTYPE_SCREENTSHOT = "ScreenShot";
	public const string CALLBACKTYPE_BindUser = "BindUser";
	public const string CALLBACKTYPE_SwitchUser = "SwitchUser";
}

/// <summary>
/// These are the callbackType strings the iOS callback dispatcher matches, though it compares
/// against identical literals rather than these constants.
/// </summary>
public class PlayIOSConstants
{
	public const string CALLBACKTYPE_PlayIOSInit = "PlayIOSInit";

	public const string CALLBACKTYPE_PlayIOSPay = "PlayIOSPay";

	public const string CALLBACKTYPE_PlayIOSLogin = "PlayIOSLogin";

	public const string CALLBACKTYPE_PlayIOSSwitchUser = "PlayIOSSwitchUser";
}

/// <summary>
/// Result codes for SDK callbacks, where the handlers treat only 0 as success.
/// </summary>
public class PlayIOSErrorCode
{
	public const int PlayIOS_SDK_SUCCESS = 0;

	public const int PlayIOS_SDK_FAIL = 1;
}

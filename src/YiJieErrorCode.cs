/// <summary>
/// Result codes matched against each SDK callback's integer code field.
/// </summary>
public class YiJieErrorCode
{
	/// <summary>
	/// SDK初始化成功,以及调用SDK接口成功
	/// </summary>
	public const int YiJie_SDK_SUCCESS = 1;

	public const int YiJie_SDK_FAIL = 0;
}

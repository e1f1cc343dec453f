/// <summary>
/// error数据定义
/// </summary>
public class GoogleErrorCode
{
    /// <summary>
    /// The login and logout handlers treat only this value as success.
    /// </summary>
    public const int Google_SDK_SUCCESS = 0;
    public const int Google_SDK_FAIL = 1;
}

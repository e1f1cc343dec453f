/// <summary>
/// 捷神平台sdk中 回调枚举
/// </summary>
public class JieShenPayConstants
{
    //回调sdk的 动作名称
    public const string CALLBACKTYPE_InitSDK = "InitSDK";
    /// <summary>
    /// Must equal the callbackType strings the SDK sends, case included.
    /// </summary>
    public const string CALLBACKTYPE_Pay = "Pay";
}

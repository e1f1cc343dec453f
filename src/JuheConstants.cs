/// <summary>
/// 聚合SDK回调类型
/// </summary>
public class JuheConstants
{
    /// <summary>
    /// Each value repeats, in the same case, its name after CALLBACKTYPE_.
    /// </summary>
    public const string CALLBACKTYPE_InitSDK = "InitSDK";

    public const string CALLBACKTYPE_Login = "Login";

    public const string CALLBACKTYPE_Pay = "Pay";
}

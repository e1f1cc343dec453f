/// <summary>
/// 张趣平台业务代码错误返回。
/// 这里面的值是在张趣的msg里面返回的值。
/// 在各自的回调函数里面（除了支付回调）错误代码为：code:返回响应结果码，通讯协议返回值
/// 在支付回调函数里面，code:返回响应结果码
/// </summary>
public class MinoLorErrorCode
{
    /// <summary>
    /// Distinct from MinoLorConstants.MINOLOR_SDK_SUCCESS, which is also 1 but is checked against
    /// status.
    /// </summary>
    public const int MINOLOR_SDK_LOGIN_SUCCESS = 1;
    public const int MINOLOR_SDK_INIT_SUCCESS = 2;
}

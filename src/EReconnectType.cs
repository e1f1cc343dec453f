/// <summary>
/// 重连的类型
/// </summary>
public enum EReconnectType
{
    /// <summary>
    /// Implicit 0, so a default reconnect reuses the old account without showing the login screen.
    /// </summary>
    ReconnectWithoutLoginUI,//使用旧账号登录，不显示登录界面
    ReconnectWithLoginUI,   //断开当前账号重复登录，显示登录界面
}

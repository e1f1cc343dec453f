/// <summary>
/// 提示框对应的方法
/// </summary>
public enum ENoticFunction
{
    /// <summary>
    /// Implicit values 0 to 3; Notice is the default.
    /// </summary>
    Notice,
    Reconnect,
    Validate,
    ExitGame,
}

using UnityEngine;

/// <summary>
/// Callback type values must match the SDK's callbackType text exactly, since OnQuickSDKCallback
/// switches on them.
/// </summary>
public class QuickSDKConstants
{

    /// <summary>
    /// SDK初始化回调
    /// </summary>
    public const string CALLBACKTYPE_InitSDK = "InitSDK";
    /// <summary>
    /// SDK登录回调
    /// </summary>
    public const string CALLBACKTYPE_Login = "Login";
    /// <summary>
    /// 登出回调
    /// </summary>
    public const string CALLBACKTYPE_Logout = "Logout";
    /// <summary>
    /// 支付回调
    /// </summary>
    public const string CALLBACKTYPE_Pay = "Pay";
    /// <summary>
    /// 退出
    /// </summary>
    public const string CALLBACKTYPE_ExitSDK = "ExitSDK";
    /// <summary>
    /// 切换用户
    /// </summary>
    public const string CALLBACKTYPE_SwitchUser = "SwitchUser";
    /// <summary>
    /// 游艾平台
    /// </summary>
    public const string QUICK_YOUAI_CODE = "330";
}

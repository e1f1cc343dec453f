/// <summary>
/// Minolor constants.
/// </summary>
public class MinoLorConstants
{
    /// <summary>
    /// Compared against the callback "status" field, not "code".
    /// </summary>
    public const int MINOLOR_SDK_SUCCESS = 1;
    /// <summary>
    /// Shares the value 0 with MINOLOR_SDK_INIT_FAIL, so a raw 0 alone does not tell which was
    /// meant.
    /// </summary>
    public const int MINOLOR_SDK_FAIL = 0;
    //错误返回代码
    /// <summary>
    /// 未知错误
    /// </summary>
    public const int MINOLOR_SDK_UNKNOW_ERROR = -1;
    /// <summary>
    /// 网络连接错误
    /// </summary>
    public const int MINOLOR_SDK_LINKNET_ERROR = -2;
    /// <summary>
    /// 第三方登录，验证出错
    /// </summary>
    public const int MINOLOR_SDK_THIRD_VALIDATE_ERROR = -3;
    /// <summary>
    /// 支付出错
    /// </summary>
    public const int MINOLOR_SDK_PAY_ERROR = -4;
    /// <summary>
    /// 无网络
    /// </summary>
    public const int MINOLOR_SDK_NO_NETWORK = -5;

    //初始化业务码
    /// <summary>
    /// 初始化失败
    /// </summary>
    public const int MINOLOR_SDK_INIT_FAIL = 0;

    //登录业务码
    /// <summary>
    /// 登录出错
    /// </summary>
    public const int MINOLOR_SDK_LOGIN_ERROR = 10;
    /// <summary>
    /// 取消登录
    /// </summary>
    public const int MINOLOR_SDK_LOGIN_CANCEL = 11;
    /// <summary>
    /// 登录，返回数据错误
    /// </summary>
    public const int MINOLOR_SDK_LOGIN_DATA_ERROR = 12;
    /// <summary>
    /// 验证登录数据失败
    /// </summary>
    public const int MINOLOR_SDK_LOGIN_VALIDATE_FAIL = 13;
    /// <summary>
    /// 验证登录数据，提交参数错误
    /// </summary>
    public const int MINOLOR_SDK_LOGIN_VALIDATE_PARAM_ERROR = 14;
    /// <summary>
    /// 系统账号名错误
    /// </summary>
    public const int MINOLOR_SDK_SYSTEM_USERNAME_ERROR = 15;
    /// <summary>
    /// 独立游戏验证失败
    /// </summary>
    public const int MINOLOR_SDK_SINGLE_LOGIN_FAIL = 16;

    //注册业务码
    /// <summary>
    /// 注册失败，未知错误
    /// </summary>
    public const int MINOLOR_SDK_REGIST_FAIL_UNKNOW_ERROR = 20;
    /// <summary>
    /// 注册失败，验证错误
    /// </summary>
    public const int MINOLOR_SDK_REGIST_FAIL_VALIDATE_ERROR = 21;
    /// <summary>
    /// 注册失败，返回数据错误
    /// </summary>
    public const int MINOLOR_SDK_REGIST_DATA_ERROR = 22;

    //修改密码业务码
    /// <summary>
    /// 修改密码失败
    /// </summary>
    public const int MINOLOR_SDK_MODIFY_PASSWORD_ERROR = 30;
    /// <summary>
    /// 修改密码失败，表单数据错误
    /// </summary>
    public const int MINOLOR_SDK_MODIFY_PASSWORD_FORM_ERROR = 31;
    /// <summary>
    /// 修改密码失败，参数错误
    /// </summary>
    public const int MINOLOR_SDK_MODIFY_PASSWORD_PARAM_ERROR = 32;
    /// <summary>
    /// 找回密码失败，参数错误
    /// </summary>
    public const int MINOLOR_SDK_FIND_PASSWORD_PARAM_ERROR = 33;

    //绑定数据业务码
    /// <summary>
    /// 绑定数据失败
    /// </summary>
    public const int MINOLOR_SDK_BIND_USERINFO_ERROR = 40;
    /// <summary>
    /// 绑定数据验证错误
    /// </summary>
    public const int MINOLOR_SDK_BIND_USERINFO_VALIDATE_ERROR = 41;
    /// <summary>
    /// 绑定数据失败，参数错误
    /// </summary>
    public const int MINOLOR_SDK_BIND_USERINFO_PARAM_ERROR = 42;
    /// <summary>
    /// 请求提交表单数据错误
    /// </summary>
    public const int MINOLOR_SDK_INTERFACE_PARAM_FORM_ERROR = 43;

    //支付业务码
    /// <summary>
    /// 支付参数错误
    /// </summary>
    public const int MINOLOR_SDK_PAY_PARAM_ERROR = 100;
    /// <summary>
    /// 支付成功
    /// </summary>
    public const int MINOLOR_SDK_PAY_SUCCESS = 101;
    /// <summary>
    /// 支付失败（支付失败、支付状态未知）
    /// </summary>
    public const int MINOLOR_SDK_PAY_FAIL = 102;
    /// <summary>
    /// 取消支付
    /// </summary>
    public const int MINOLOR_SDK_PAY_CANCEL = 103;
    /// <summary>
    /// 订单提交成功
    /// </summary>
    public const int MINOLOR_SDK_ORDER_SUCCESS = 104;
    /// <summary>
    /// 订单提交失败
    /// </summary>
    public const int MINOLOR_SDK_ORDER_FAIL = 105;
    /// <summary>
    /// 支付协议失败
    /// </summary>
    public const int MINOLOR_SDK_PAY_PROTOCAL_FAIL = 106;
    /// <summary>
    /// 支付渠道不可用
    /// </summary>
    public const int MINOLOR_SDK_PAY_WAY_UNUSE = 107;

    /// <summary>
    /// Webview resultCode：网页加载失败
    /// </summary>
    public const int MINOLOR_SDK_WEBVIEW_ERROR = 300;

    /// <summary>
    /// Service the currency.
    /// </summary>
    public const int CURRENCY_RMB = 1;//人民币
    public const int CURRENCY_MY = 1;//马币
    public const int CURRENCY_RY = 1;//日元
    public const int CURRENCY_GB = 1;//英镑
    public const int CURRENCY_YB = 1;//印度卢比
    public const int CURRENCY_XJPB = 1;//新加坡币
    public const int CURRENCY_YND = 1;//印尼盾
    public const int CURRENCY_TB = 1;//泰铢
    public const int CURRENCY_HY = 1;//韩元
    public const int CURRENCY_TZ = 1;//台湾元
    /// <summary>
    /// Service the callbackinfo.
    /// </summary>
    public const string CALLBACKTYPE_Gallenex_Init = "Init";
    /// <summary>
    /// The callbacktype gallenex login.
    /// </summary>
    public const string CALLBACKTYPE_Gallenex_Login = "Login";
    /// <summary>
    /// The callbacktype gallenex pay.
    /// </summary>
    public const string CALLBACKTYPE_Gallenex_Pay = "Pay";
    /// <summary>
    /// The callbacktype gallenex exit game.
    /// </summary>
    public const string CALLBACKTYPE_Gallenex_ExitGame = "ExitGame";
    /// <summary>
    /// The callbacktype gallenex logout.
    /// </summary>
    public const string CALLBACKTYPE_Gallenex_Logout = "Logout";
    /// <summary>
    /// The callbacktype gallenex switch account.
    /// </summary>
    public const string CALLBACKTYPE_Gallenex_SwitchAccount = "SwitchAccount";
    /// <summary>
    /// The callbacktype fac e b oo k_ share.
    /// </summary>
    public const string CALLBACKTYPE_FaceBook_Share = "FaceBook_Share";
    /// <summary>
    /// The callbacktype fac e b oo k_ get friend list.
    /// </summary>
    public const string CALLBACKTYPE_FaceBook_GetFriendList = "FaceBook_GetFriendList";
    /// <summary>
    /// The callbacktype fac e b oo k_ friend_ invitation.
    /// </summary>
    public const string CALLBACKTYPE_FaceBook_Friend_Invitation = "FaceBook_Friend_Invitation";
}

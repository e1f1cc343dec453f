/*
 * Collects process-wide static settings read across the client: boolean switches, composite-format
 * URL templates whose {n} slots are filled by position with account, device and version values, a
 * numeric code set marking steps of launch, update and login, and two device limits. Every member
 * is static, so a value changed at run time is seen by every reader. Only
 * ANALYSIS_NET_MESSAGE_ORDERLY is readonly; the other fields can be reassigned by any code.
 */
using UnityEngine; 
/// <summary>
/// 游戏配置相关
/// </summary>
public class Config
{
    /// <summary>
    /// Starts false; as a plain static field it can be switched at run time, and every later reader
    /// sees the new value.
    /// </summary>
    public static bool useNewLoginUI = false;
	public static bool CHECKUPDATEWITHSERVER = true;//和服务端核对版本信息 这属性只在开发看，平常都是开的
    public static bool OpenBugly = false; // 默认是关闭的，在客户端获取网络正式再改写为打开，网络不断开，false 则bugly就报不了吹

    /// <summary>
    /// 是否关心游戏版本
    /// </summary>
    public static bool HD_VERSION=true;
    public static bool USE_TEST_RECHARGE = true;//跳过sdk充值


    //新登录界面
    public static string FindPasswordUrl = "/findPassWord.py?userName={0}&bindPhone={1}&identifyCode={2}&gameCode={3}&safeMd5={4}&bindKind={5}&bindEmail={6}";
    /// <summary>
    /// Slots 0 to 3 are user name, bound phone, game code and safeMd5; arguments given out of this
    /// order land under the wrong query keys.
    /// </summary>
    public static string FindPasswordVarifyCodeUrl = "/findPassWordFetchIdentifyCode.py?userName={0}&bindPhone={1}&gameCode={2}&safeMd5={3}";
    /// <summary>
    /// Takes four slots, user name, password, game code and safeMd5. serverShowEnum is fixed at 2
    /// here and in every template that carries it.
    /// </summary>
    public static string LoginCenterServerUrl = "/login.py?userName={0}&passWord={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
    public static string RegistVarifyCodeUrl = "/registerFetchIdentifyCode.py?bindPhone={0}&gameCode={1}&safeMd5={2}";
    /// <summary>
    /// Uses the same leading slots as RegistVarifyCodeUrl plus the identify code, then app type and
    /// four device identifiers in slots 4 to 8. newPhoneRegisterUrl below inserts a password at
    /// slot 1 and moves every later slot up by one.
    /// </summary>
    public static string PhoneRegisterIrl = "/phoneRegister.py?bindPhone={0}&identifyCode={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2&appType={4}&deviceIDFA={5}&deviceIDFV={6}&deviceIMEI={7}&deviceMac={8}";
    public static string newPhoneRegisterUrl = "/newPhoneRegister.py?bindPhone={0}&passWord={1}&identifyCode={2}&gameCode={3}&safeMd5={4}&serverShowEnum=2&appType={5}&deviceIDFA={6}&deviceIDFV={7}&deviceIMEI={8}&deviceMac={9}";
    /// <summary>
    /// The literal is joined across two lines with +, giving thirteen slots numbered 0 to 12; the
    /// second part starts at slot 6 with app type.
    /// </summary>
    public static string NormalRegistUrl = "/registered.py?userName={0}&passWord={1}&confirmPassWord={2}&gameCode={3}&safeMd5={4}&bindPhone={5}&serverShowEnum=2" +
        "&appType={6}&deviceIDFA={7}&deviceIDFV={8}&deviceIMEI={9}&deviceMac={10}&bindKind={11}&bindEmail={12}";// 这里的bindKind={11}目前限定为1，而bindeamil={12}也不需要传

    //SDKLoginBaseGameCenterServerUrl+
    public static string SDKLoginServerUrl = "{0}?sdkUin={1}&sdkToken={2}&gameCode={3} &safeMd5={4}&serverShowEnum=2";
    /// <summary>
    /// Identifies the player only by the IDFA and IDFV device identifiers, with no user name or
    /// password slot.
    /// </summary>
    public static string QuickerLoginServerUrl = "newQuickerData.py?IDFA={0}&IDFV={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";

    //登陆游戏服务器自行拼接
    public static string LoginGameServerUrl = "{0}:{1}/checkLogin?uid={2}&usercode={3}&serviceId={4}&appId={5}&sdkEnum={6}&adSpreadChannel={7}&appType={8}&deviceIDFA={9}&deviceIDFV={10}&deviceIMEI={11}&deviceMac={12}&deviceModel={13}&deviceOS={14}&clientVersion={15}&serverId={16}&spreadPakageId={17}&timeZone={18}&serviceCode={19}";

    //QQ游戏SDK登陆中心服务器请求方式sdkType=7是QQ游戏QQ号登陆
    public static string SDKQQGAMESDKLoginServerUrl = "{0}?sdkUin={1}&sdkToken={2}&sdkAppId={3}&pf={4}&gameCode={5}&safeMd5={6}&serverShowEnum=2";
    /// <summary>
    /// The blue and yellow queries on these two lines share one slot layout, so one argument list
    /// can fill either.
    /// </summary>
    public static string SDKQQGAMESDKQueryBluevipUrl = "qqGameBlueVip.py?passportId={0}&sdkToken={1}&sdkAppId={2}&pf={3}&renewState={4}&gameCode={5}&safeMd5={6}";
    public static string SDKQQGAMESDKQueryYellowvipUrl = "qqGameYellowVip.py?passportId={0}&sdkToken={1}&sdkAppId={2}&pf={3}&renewState={4}&gameCode={5}&safeMd5={6}";

    //打点统计URL
    public static string ActiveGameMarkPointUrl = "activeIDFA.py?gameCode={0}&appId={1}&sdkEnum={2}&adSpreadChannel={3}&serverId={4}&appType={5}&deviceIDFA={6}&deviceIDFV={7}&deviceIMEI={8}&deviceMac={9}&deviceModel={10}&deviceOS={11}&clientVersion={12}&safeMd5={13}";

    /// <summary>
    /// Like the game-server login template, its first two slots are host and port, followed by uid.
    /// </summary>
    public static string GameServerSendMsgUrl = "{0}:{1}/hr?uid={2}";
    //客户端异常信息上报
    public static string ExceptionMarkUrl = "{0}/exceptionInfo.py?gameCode={1}&deviceCode={2}&roleId={3}&roleName={4}&exceptionInfo={5}&exceptionLv={6}&version={7}&platform={8}&device={9}&serverId={10}";//{0}表示账户服务器地址

    /// <summary>
    /// Slots 0 to 12 match ActiveGameMarkPointUrl in the same order, but slot 13 here is
    /// monitorPoint instead of safeMd5.
    /// </summary>
    public static string StartGameMarkPointUrl = "flowUser.py?gameCode={0}&appId={1}&sdkEnum={2}&adSpreadChannel={3}&serverId={4}&appType={5}&deviceIDFA={6}&deviceIDFV={7}&deviceIMEI={8}&deviceMac={9}&deviceModel={10}&deviceOS={11}&clientVersion={12}&monitorPoint={13}";

    //消息停顿时间统计
    public static string MsgHandleTimeUrl = "{0}/clientTimeout.py?gameCode={1}&serverId={2}&humanId={3}&version={4}&serialId={5}&msgId={6}&costTime={7}&sendTime={8}&recvTime={9}&minCostTime={10}&sendTimes={11}&uniqueId={12}&finalTime={13}";

	public static readonly bool ANALYSIS_NET_MESSAGE_ORDERLY; //网络消息是否有序解包
    /// <summary>
    /// Most codes step by 100 per stage in the listed order. LoadVersionFileEnd sits at the half
    /// step 100350. Failure sub-reasons take their stage code plus 1 to 6, as under
    /// loginCenterServerFail, so rounding a code down to hundreds gives its stage: 102206 becomes
    /// 102200.
    /// </summary>
    public enum EmMarkPoint
    {
        OpenGame = 100100,//打开游戏
        CheckUpdateAPPVersion = 100200,//检查不更新版本
        LoadVersionFileStart = 100300,//检查下载版本文件
        LoadVersionFileEnd = 100350,//检查下载版本文件
        CheckResource = 100400,//检查服务端资源版本
        DownloadRes = 100500,//下载服务器资源
        AfterDownLoad = 100600,//下载服务器资源后续处理
        ConnectCenterServerStart = 100700,//链接中心服务器
        ConnectCenterServerEnd = 100800,//链接中心服务器
        InitializeData = 100900,//自动匹配云服务器，加载版本文件
        ShowLoginUI = 101000,//加载本地版本文件
        ClickQuickLogin = 101100,//快速登陆
        ClickAccountLogin = 101200,//点击账号登陆
        ClickQuickLoginToRegister = 101300,//快速登陆去渔夫登陆
        ClickQuickLoginToContinue = 101400,//接续游戏登陆
        ClickAccountUI_Login = 101500,//账号登陆界面登陆
        ClickAccountUI_Login_successSend = 101600,//账号登陆界面登陆成功
        ClickAccountUI_PhoneRegist = 101700,//账号登陆界面手机注册
        ClickAccountUI_PhoneRegist_successSend = 101800,//账号登陆界面手机注册成功
        ClickAccountUI_AccountRegist = 101900,//账号登陆界面帐户注册
        ClickAccountUI_AccountRegist_successSend = 102000,//账号登陆界面帐户注册成功
        loginCenterServerOK = 102100,//登陆中心服务器成功
        loginCenterServerFail = 102200,//登陆中心服务器失败
        loginCenterServerFail_LOGIN_PASSWORD_ERROR = 102201,//登陆中心服务器失败-密码错误
        loginCenterServerFail_LOGIN_USERNAME_CANNOT_NULL = 102202,//登陆中心服务器失败-账号不能为空
        loginCenterServerFail_LOGIN_PASSWORD_CANNOT_NULL = 102203,//登陆中心服务器失败-密码不能为空
        loginCenterServerFail_LOGIN_GAMECODE_CANNOT_NULL = 102204,//登陆中心服务器失败-游戏code不能为空
        loginCenterServerFail_LOGIN_SAFEMD5_CANNOT_NULL = 102205,//登陆中心服务器失败-校验码不能为空
        loginCenterServerFail_LOGIN_SAFEMD5_ERROE = 102206,//登陆中心服务器失败-校验码验证失败
        OpenAnnouncement = 102300,//打开公告
        CloseAnnouncement = 102400,//关闭公告
        ClickEnterGame = 102500,//进入游戏
        enterGameServerOK = 102600,//进入游戏服务器成功
        enterGameServerFail = 102700,//进入游戏服务器失败
    }

    /// <summary>
    /// Both limits are mutable statics, so any value changed at run time is what every later check
    /// reads.
    /// </summary>
    public static int limitMemory = 600;//和sdk确定此值为600M
    public static int limitProcessorCount = 2;
}

using UnityEngine;
using System.Runtime.InteropServices;

public class MinoLorGameSdk : MonoBehaviour
{
    /// <summary>
    /// Used by the getters below; the bridge field names the same class separately, so both must
    /// change together.
    /// </summary>
    private const string SDK_JAVA_CLASS = "com.dratavo.tewxtf.MinoLorGameSdk";

    /// <summary>
    /// Numeric values are sent as the log id, and the member name goes as a separate argument, so
    /// renaming a member changes what is sent.
    /// </summary>
    public enum Gallenex_Log
    {
        //启动页
        BeginSplash = 101,
        //埋创角前区域
        BeginArea = 201,
        //埋创角后欧美服
        EndAmerica = 202,
        //埋创角后亚洲服
        EndEurope = 203,
        //一类资源下载完成,安装完游戏之后到启动游戏之前
        EndFirstLoad = 302,
        //二类资源下载
        BeginSecondLoad = 401,
        //二类资源下载完成
        EndSecondLoad = 402,
        //开始自动登录
        BeginLogin = 501,
        //登录完成
        EndLogin = 502,
        //公告开始
        BeginAnnouncement = 601,
        //公告结束
        EndAnnouncement = 602,
        //成功开启sdk界面
        CustumEnterSdk = 701,
        //用户打开区域列表
        CustumEnterArea = 702,
        //用户打开公告
        CustumEnterAnnouncement = 703,
        //用户点击公告信息
        CustumEndAnnouncement = 704,
        //点击登入游戏
        EnterGame = 801,
        //开始新手引导
        BeginnerGuide = 901,
        //自定义十五级特殊界面
        CommondUI = 1001,
    };
    //这个String的值 是服务端的账户信息
    public static string serviceCode;
    /// <summary>
    /// Set only by a successful init callback; null until then.
    /// </summary>
    public static string serviceId;
    //统一调用Android方法接口
    static CSharpCallJavaBridge androidCls = new CSharpCallJavaBridge("com.dratavo.tewxtf.MinoLorGameSdk");

    //分享模板信息
    static ShareTemplateVO shareTemplateVO = null;
    
    ////////////////////////////////////////////////////////////////////////////////////////////////////
    // User Service Methods
    ////////////////////////////////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// Gallenex_s the init.
	/// </summary>
    public static void Gallenex_Init()
    {
        // Only logs, with no native call; init happens elsewhere.
        Debug.Log("call Gallenex_Init....");
    }

	/// <summary>
	/// Gallenex_s the login.
	/// </summary>
    public static void Gallenex_Login()
    {
        Debug.Log("call Gallenex_Login....");
        androidCls.CallMethodReturnVoid("Gallenex_Login");
    }

	/// <summary>
	/// Gallenex_s the go center.
	/// </summary>
	public static void Gallenex_GoCenter()
    {
        Debug.Log("call Gallenex_GoCenter....");
		androidCls.CallMethodReturnVoid("Gallenex_GoCenter");
    }

	/// <summary>
	/// 切换账户
	/// </summary>
	public static void Gallenex_SwitchAccount()
    {
        Debug.Log("call Gallenex_SwitchAccount....");
		androidCls.CallMethodReturnVoid("Gallenex_SwitchAccount");
    }

	/// <summary>
	/// 账户 退出
	/// </summary>
    public static void Gallenex_Logout()
    {
        Debug.Log("call Gallenex_Logout....");
		androidCls.CallMethodReturnVoid("Gallenex_Logout");
    }
    
	/// <summary>
	/// Enters the service question.
	/// </summary>
	public static void EnterServiceQuestion()
    {
		Debug.Log("call EnterServiceQuestion....");
		androidCls.CallMethodReturnVoid("EnterServiceQuestion");
    }

 	/// <summary>
	/// 发送用户信息. 在进入游戏后调用。
	/// </summary>
    public static void Gallenex_SetGameInfo(int type)
    {
        Debug.Log("call Gallenex_SetGameInfo...." + type);

        // Reads curSlectedGameServer, not GetEffectServerInfo, so the two sources must agree.
        string server_name = LevelManagerLogin.curSlectedGameServer.serverName;
        string server_id = LevelManagerLogin.curSlectedGameServer.serverID.ToString();
        string role_name = RoleDataCenter.roleInfoData.roleInfoBean.name;
        string role_id = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
        string role_lv = RoleDataCenter.roleInfoData.roleInfoBean.lv.ToString();
        string role_viplv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv.ToString();

        // Seven arguments: the int type, then six strings in this order.
        androidCls.CallMethodReturnVoid("Gallenex_SetGameInfo", type, server_name, server_id, role_name, role_id, role_lv, role_viplv);
    }

	/// <summary>
	/// Gallenexs the pay.
	/// </summary>
	public static void Gallenex_Pay(string propId, string chargeCash, string propName, string propCount, string propDes, 
                                                    string Gameurl, string ExtendParams, string rolelv, string roleviplv)
    {
        Debug.Log("call Gallenex_Pay....");

		// A literal "2" is inserted as the third argument between cash and name.
		androidCls.CallMethodReturnVoid("Gallenex_Pay", propId, chargeCash, "2", propName, propCount, 
                                                propDes,Gameurl,ExtendParams, rolelv, roleviplv);
    }

	/// <summary>
	/// Fs the ook share.
	/// </summary>
	/// <param name="tmpl">Share template.</param>
	public static void FaceBook_Share(ShareTemplateVO tmpl)
    {
        Debug.Log("call FaceBook_Share....");
        //这里处理的是手动触发分享
        shareTemplateVO = tmpl;
        // Caption and description both come from shareDes.
        string caption = StormLocalization.Get(tmpl.shareDes);
        string description = StormLocalization.Get(tmpl.shareDes);
        string link = StormLocalization.Get(tmpl.sharelink);
        string picture = string.Empty;

		androidCls.CallMethodReturnVoid("FaceBook_Share", caption, description, link, picture);   
    }

	/// <summary>
	/// facebook用户好友列表。
	/// </summary>
	public static void FaceBook_GetFriendList()
    {
		Debug.Log("call FaceBook_GetFriendList....");
		androidCls.CallMethodReturnVoid("FaceBook_GetFriendList");   
    }

	/// <summary>
	/// Gets the invitable friend list.
	/// </summary>
	public static void FaceBook_GetFriendList_invitable()
    {
		Debug.Log("call FaceBook_GetFriendList_invitable....");
		androidCls.CallMethodReturnVoid("FaceBook_GetFriendList_invitable");   
    }

	/// <summary>
	/// Gets the next page of the friend list.
	/// </summary>
	public static void FaceBook_GetFriendList_next()
    {
		Debug.Log("call FaceBook_GetFriendList_next....");
		androidCls.CallMethodReturnVoid("FaceBook_GetFriendList_next");   
    }

	/// <summary>
	/// Gets the previous page of the friend list.
	/// </summary>
	public static void FaceBook_GetFriendList_previous()
    {
		Debug.Log("call FaceBook_GetFriendList_previous....");
		androidCls.CallMethodReturnVoid("FaceBook_GetFriendList_previous");   
    }

	/// <summary>
	/// Sends a friend invitation.
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="content">Content.</param>
	/// <param name="userID">User I.</param>
	public static void FaceBook_Friend_Invitation(string title, string content, string userID)
    {
		Debug.Log("call FaceBook_Friend_Invitation....");
		androidCls.CallMethodReturnVoid("FaceBook_Friend_Invitation", title, content, userID);   
    }

	/// <summary>
	/// Sends the game log.
	/// </summary>
	/// <param name="log">Log.</param>
	/// <param name="actName">Act name.</param>
	public static void SendGameLog(Gallenex_Log log, string actName)
    {
		Debug.Log("Unity3D send GameLog..." + log + " Name: " + actName);
		string strLog = ((int)log).ToString();
        string enumName = log.ToString();
        // The Java method name is spelled "GalleNex_SeedGameLog"; it must match the Java side as
        // written.
        androidCls.CallMethodReturnVoid("GalleNex_SeedGameLog", strLog, actName, enumName);
    }

    /// <summary>
    /// Produces e.g. "Bag_1" for opening and "Bag_0" for closing.
    /// </summary>
    static string commondUILogStr = "{0}_{1}";
    public static void CommondUILog(string UIName,bool isOpen=true)
    {
        if (RoleDataCenter.roleInfoData == null)
        {
            return;
        }
        if (RoleDataCenter.roleInfoData.roleInfoBean == null)
        {
            return;
        }
        // Sent only up to level 15; level 16 and above are skipped.
        if (RoleDataCenter.roleInfoData.roleInfoBean.lv > 15)
        {
            return;
        }
        SendGameLog(Gallenex_Log.CommondUI, string.Format(commondUILogStr, UIName,isOpen?"1":"0"));
    }

	/// <summary>
	/// 用户中心支持状态
	/// </summary>
	/// <returns>Always <c>true</c>.</returns>
    public static bool isOpenUserCenterSupport()
    {
        Debug.Log("Unity3D isOpenUserCenterSupport calling...");
        return true;
    }

	/// <summary>
	/// Gallenexs the isopen switch account support.
	/// </summary>
	/// <returns><c>true</c>, if isopen switch account support was gallenexed, <c>false</c> otherwise.</returns>
    public static bool isopenSwitchAccountSupport()
    {
        Debug.Log("Unity3D isopenSwitchAccountSupport calling...");

		int status = androidCls.CallMethodReturnInt("isopenSwitchAccountSupport");
        // A native value of 1 means supported; any other value means not supported.
        return status == MinoLorConstants.MINOLOR_SDK_SUCCESS;
    }

	/// <summary>
	/// Gallenexs the isopen user logout support.
	/// </summary>
	/// <returns><c>true</c>, if isopen user logout support was gallenexed, <c>false</c> otherwise.</returns>
    public static bool isopenUserLogoutSupport()
    {
        Debug.Log("Unity3D isopenUserLogoutSupport calling...");
		int status = androidCls.CallMethodReturnInt("isopenUserLogoutSupport");
        return status == MinoLorConstants.MINOLOR_SDK_SUCCESS;
    }

	/// <summary>
	/// 获取U ID.
	/// </summary>
	/// <returns>The US.</returns>
	public static string getUID()
    {
        Debug.Log("Unity3D getUID calling...");
         using (AndroidJavaClass androidJC = new AndroidJavaClass(SDK_JAVA_CLASS)) 
         {
             return androidJC.CallStatic<string>("getUID");
         }         
    }

	/// <summary>
	/// 获取用户名字.
	/// </summary>
	/// <returns>The user name.</returns>
	public static string getUserName()
    {
        Debug.Log("Unity3D getUserName calling...");
        using (AndroidJavaClass androidJC = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return androidJC.CallStatic<string>("getUserName");
        }         
    }

	/// <summary>
	/// Gets the session I.
	/// </summary>
	/// <returns>The session I.</returns>
	public static string getSessionID()
    {
        Debug.Log("Unity3D getSessionID calling...");
         using (AndroidJavaClass androidJC = new AndroidJavaClass(SDK_JAVA_CLASS)) 
         {
             return androidJC.CallStatic<string>("getSessionID");
         }          
    }

	/// <summary>
	/// 服务号ID， 以此区分渠道，不同渠道对应的服务器不同，充值渠道也不同。
	/// </summary>
	/// <returns>The service identifier.</returns>
	public static string getServiceId()
    {
        Debug.Log("Unity3D getServiceId calling...");
         using (AndroidJavaClass androidJC = new AndroidJavaClass(SDK_JAVA_CLASS)) 
         {
             return androidJC.CallStatic<string>("getServiceId");
         }         
        
    }

	/// <summary>
	/// Gets the token.
	/// </summary>
	/// <returns>The token.</returns>
	public static string getToken()
    {
        Debug.Log("Unity3D getToken calling...");
         using (AndroidJavaClass androidJC = new AndroidJavaClass(SDK_JAVA_CLASS)) 
         {
             return androidJC.CallStatic<string>("getToken");
         }         
        
    }

	/// <summary>
	/// Gallenexs the get service code. 支付调用次方法，获取服务号
	/// </summary>
	/// <returns>The get service code.</returns>
	public static string Gallenex_GetServiceCode()
    {
        // Null until a successful init callback sets it.
        return serviceCode;
    }

	/// <summary>
	/// Gets the charge channel id for the current service id.
	/// </summary>
	/// <returns>The channel id.</returns>
	public static string Gallenex_GetChannelId()
    {
        // Any service id not listed, including null, yields "0".
        string channelId ="0";
        switch (serviceId)
        {
            case "1000106731042600000":
                channelId = "80820004";
                break;
            case "1000106731033900000":
                channelId = "80820002";
                break;
            case "1000106731000800000":
                channelId = "80820001";
                break;
            default:
                break;
        }
        return channelId;
    }

    /// <summary>
    /// Does nothing unless a share was started in this session; the stored template is kept after
    /// reporting.
    /// </summary>
    public static void SendServerShareResult()
    {
        if (shareTemplateVO == null)
        {
            return;
        }
        ShareCGMessage.CG_Share(shareTemplateVO.taskID, true);
    }
}

/*
 * Exposes a Unity-facing wrapper over the static methods of one Android Java class. Each SDK
 * action goes through callSdkApi, which opens the class, calls the named static method with the
 * given arguments and disposes the handle. Role reporting reads the selected server from
 * LevelManagerLogin and role fields from RoleDataCenter, so both must be loaded first. The
 * switch-account, user-centre and feedback methods only print.
 */
using UnityEngine;

public class YiJieGameSdk : MonoBehaviour
{
    /// <summary>
    /// Every call resolves methods on this class name, so it must match the Java side exactly.
    /// </summary>
    private const string SDK_JAVA_CLASS = "com.dratavo.tfsg.yijie.YiJieGameSdk";

    ////////////////////////////////////////////////////////////////////////////////////////////////////
    // User Service Methods
    ////////////////////////////////////////////////////////////////////////////////////////////////////

    public static void initSDK(string appid, string appKey)
    {
        print("call initSDK....");
        callSdkApi("initSDK", appid, appKey);
    }

    public static void login()
    {
        print("call login....");
        callSdkApi("login");
    }

    public static void logout()
    {
        print("call logout....");
        callSdkApi("logout");
    }

    public static void exit()
    {
        print("call exit....");
        callSdkApi("exit");
    }

    public static void Pay(string productName, int productCount, int productPrice, string productInfo, string callbackURL)
    {
        print("pay");
        // productCount and productPrice are passed as ints, not strings, so the Java method must
        // take ints in those positions.
        callSdkApi("pay", productName, productCount, productPrice, productInfo, callbackURL);   
    }

    /// <summary>
    /// 上报角色数据
    /// </summary>
    public static void UploadUserInfo()
    {
        // Throws if no server is selected or role data is not loaded yet.
        GameServerVO curSelectedGameServer = LevelManagerLogin.GetEffectServerInfo();
        string roleId = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
        string roleName = RoleDataCenter.roleInfoData.roleInfoBean.name;
        int roleLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;

        callSdkApi("UploadUserInfo", roleId, roleName, roleLevel.ToString(),
                        curSelectedGameServer.serverID.ToString(), curSelectedGameServer.serverName);
    }

    /// <summary>
    /// 玩家信息采集接口
    /// </summary>
    public static void SetUserData()
    {
        print("SetUserData");
        GameServerVO curSelectedGameServer = LevelManagerLogin.GetEffectServerInfo();
        string roleId = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
        string roleName = RoleDataCenter.roleInfoData.roleInfoBean.name;
        int roleLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        long roleMoney = RoleDataCenter.roleInfoData.roleResBean.diamond;
        int roleVipLevel = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        string roleClubName = RoleDataCenter.roleInfoData.roleInfoBean.clubId.ToString();
        string createTime = RoleDataCenter.roleInfoData.roleInfoBean.creatTime.ToString();

        // Passes ten arguments, with numbers turned into strings and a fixed "0" as the last one.
        callSdkApi("SetUserData", roleId, roleName, roleLevel.ToString(),
                        curSelectedGameServer.serverID.ToString(), curSelectedGameServer.serverName,
                        roleMoney.ToString(), roleVipLevel.ToString(), roleClubName, createTime, "0");
    }

    ///////////////////////////////////////////////////////////////////////////////////////////
    //Android sdk call wrapper
    ///////////////////////////////////////////////////////////////////////////////////////////

    private static void callSdkApi(string apiName, params object[] args)
    {
        print("Unity3D " + apiName + " calling...");
        // A new handle is created on each call and released by using, so nothing is cached between
        // calls.
        using (AndroidJavaClass androidJC = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            androidJC.CallStatic(apiName, args);
        }
    }
    
    private static void log(string msg)
    {
        print(msg);
    }

    public static void openSwitchAccount() {
        print("call openSwitchAccount....");
    }

    public static void openUserCenter() {
        print("call openUserCenter....");
    }

    public static void openCustomerFeedback() {
        print("call openCustomerFeedback....");
    }
    
    public static string getSDKAppID()
    {
        print("Unity3D getSDKAppID calling...");
        using (AndroidJavaClass androidJC = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return androidJC.CallStatic<string>("getSDKAppID");
        }
    }

    public static string getServiceId()
    {
        log("Unity3D getServiceId calling...");
        using (AndroidJavaClass androidJC = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            string output = androidJC.CallStatic<string>("getServiceId");
            // TrimStart and TrimEnd remove every leading '{' and trailing '}', so "{123}" becomes
            // "123" and "{{7}}" becomes "7". A null result from Java would throw here.
            output = output.TrimStart('{');
            output = output.TrimEnd('}');
            return output;
        }
    }
}

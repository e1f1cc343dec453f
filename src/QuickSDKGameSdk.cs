/*
 * Forwards game calls to static methods of one Android Java class, named by string, through
 * AndroidJavaClass. Void calls go through callSdkApi with their arguments, and queries go through
 * callSdkString, which turns a null Java result into an empty string. Two calls read the current
 * role from RoleDataCenter and pass its fields as strings. Each call opens and disposes its own
 * class handle, so nothing is kept between calls.
 */
using UnityEngine;

/// <summary>
/// QuickSDK 安卓接口: 调用原生 QuickSDK, 结果由原生端以 json 发回 QuickSDKCallbackMessage.OnQuickSDKCallback
/// </summary>
public class QuickSDKGameSdk : MonoBehaviour
{
    private const string SDK_JAVA_CLASS = "com.dratavo.fblx.quicksdk.QuickSDKGameSdk";

    public static void initSDK(string appid, string appKey)
    {
        callSdkApi("initSDK", appid, appKey);
    }

    public static void login()
    {
        callSdkApi("login");
    }

    public static void logout()
    {
        callSdkApi("logout");
    }

    public static void exit()
    {
        callSdkApi("exit");
    }

    public static void openUserCenter()
    {
        callSdkApi("openUserCenter");
    }

    public static void openSwitchAccount()
    {
        callSdkApi("openSwitchAccount");
    }

    //支付前上报角色信息
    public static void SetPayUserInfo()
    {
        RoleInfoBean role = RoleDataCenter.roleInfoData.roleInfoBean;
        // The numeric role fields are turned into strings here, so the Java method receives four
        // strings.
        callSdkApi("SetPayUserInfo", role.roleKey.ToString(), role.name, role.lv.ToString(), role.vipLv.ToString());
    }

    public static void pay(string billNo, string productName, int productCount, int amount, string productID)
    {
        // productCount and amount are passed as ints, unlike the string role fields, so the Java
        // method must take ints in those places.
        callSdkApi("pay", billNo, productName, productCount, amount, productID);
    }

    //上报角色数据, isCreate 为创角
    public static void UploadUserInfo(bool isCreate)
    {
        RoleInfoBean role = RoleDataCenter.roleInfoData.roleInfoBean;
        callSdkApi("UploadUserInfo", isCreate, role.roleKey.ToString(), role.name, role.lv.ToString());
    }

    public static string getSDKAppID()
    {
        return callSdkString("getSDKAppID");
    }

    public static string getServiceId()
    {
        return callSdkString("getServiceId");
    }

    public static string getGameCodeId()
    {
        return callSdkString("getGameCodeId");
    }

    //以下接口返回 "1" 表示渠道支持
    public static string IsShowExitDialogSupport()
    {
        return callSdkString("IsShowExitDialogSupport");
    }

    public static string isopenSwitchAccountSupport()
    {
        return callSdkString("isopenSwitchAccountSupport");
    }

    public static string isOpenUserCenterSupport()
    {
        return callSdkString("isOpenUserCenterSupport");
    }

    public static string isopenUserLogoutSupport()
    {
        return callSdkString("isopenUserLogoutSupport");
    }

    private static void callSdkApi(string apiName, params object[] args)
    {
        print("Unity3D " + apiName + " calling...");
        // The class is looked up again on every call, and the using block disposes it right after
        // the call returns.
        using (AndroidJavaClass androidJC = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            androidJC.CallStatic(apiName, args);
        }
    }

    private static string callSdkString(string apiName)
    {
        using (AndroidJavaClass androidJC = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            // Callers that compare the result against "1" never get null, because a null Java
            // result becomes an empty string.
            return androidJC.CallStatic<string>(apiName) ?? string.Empty;
        }
    }
}

/*
 * Static wrappers that call the Java-side SDK class through one shared bridge. Each call returns
 * nothing, and any result comes back later as JSON to MobCallbackMessage.OnMobCallback.
 */
using UnityEngine;

/// <summary>
/// Mob SDK 安卓接口: 结果由原生端以 json 发回 MobCallbackMessage.OnMobCallback
/// </summary>
public class MobGameSDK
{
    private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge("com.dratavo.fblx.mob.MobGameSDK");

    public static void MobSDKInit()
    {
        bridge.CallMethodReturnVoid("MobSDKInit");
    }

    public static void MobLogin()
    {
        bridge.CallMethodReturnVoid("MobLogin");
    }

    public static void MobLogout()
    {
        bridge.CallMethodReturnVoid("MobLogout");
    }

    public static void MobPay(string productId, string productName, string productCount, string productPrice, string exinfo)
    {
        bridge.CallMethodReturnVoid("MobPay", productId, productName, productCount, productPrice, exinfo);
    }

    //上报角色数据, type: 1 创角, 2 进入游戏, 3 升级
    public static void UploadUserInfo(int type)
    {
        RoleInfoBean role = RoleDataCenter.roleInfoData.roleInfoBean;
        // type goes across the bridge as an int, while the role key and level are turned into
        // strings first.
        bridge.CallMethodReturnVoid("UploadUserInfo", type, role.roleKey.ToString(), role.name, role.lv.ToString());
    }
}

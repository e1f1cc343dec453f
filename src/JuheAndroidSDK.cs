/*
 * Implements BasePlatform for the Juhe aggregation SDK on Android. Init and login go straight to
 * JuheGameSdk, while payment adds the current role's key and name plus a notify URL. The center,
 * logout, user id, user name and login-query hooks have empty Android branches.
 */
using UnityEngine;

public class JuheAndroidSDK : BasePlatform
{
    /// <summary>
    /// 初始化聚合sdk
    /// </summary>
    public override void pxPlatformInit()
    {
        // Every hook is guarded by this Android check, so off Android, including in the editor,
        // none of them calls into Java.
        if (Application.platform == RuntimePlatform.Android)
        {
            JuheGameSdk.initSDK(JuheConfig.appid, JuheConfig.appKey, 0, string.Empty);//传入appid，appkey 0表示android
        }
    }

    /// <summary>
    /// 调用登录
    /// </summary>
    public override void pxPlatformLogin()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            JuheGameSdk.login();
        }
    }

    /// <summary>
    /// 调用sdk 官方充值中心
    /// </summary>
    public override void pxPlatformCenter()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            //聚合无官方充值中心入口
        }
    }

    /// <summary>
    /// 调用登出
    /// </summary>
    public override void pxPlatformLogout()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            //聚合无登出入口
        }
    }

    /// <summary>
    /// 得到当前玩家的唯一标识
    /// </summary>
    public override void pxPlatformUserID()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            //聚合无获取用户唯一id入口
        }
    }

    /// <summary>
    /// 得到当前玩家的唯一昵称
    /// </summary>
    public override void pxPlatformUserName()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            //聚合无获取用户唯一昵称入口
        }
    }

    public override void pxPlatformIsLog()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            //聚合无查询登录入口
        }
    }

    /// <summary>
    /// 调用sdk充值
    /// </summary>
    public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            string log = "Juhe pxPlatformPayRMB " + amount + " " + paramBillNo;
            Debug.Log(log);

            // Role data is read from RoleDataCenter, so a role must already be loaded before
            // paying; roleKey is turned into a string with ToString.
            string roleKey = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
            string roleName = RoleDataCenter.roleInfoData.roleInfoBean.name;

            // Arguments follow the exact order JuheGameSdk.pay declares, and the amount travels as
            // a string such as "30". The notify URL is the login server base followed by
            // JuheConfig.notifyUrl, so a base S becomes S then chargeAndroidJuHe.py.
            JuheGameSdk.pay(
                "1222",// 充值汇率信息
                amount.ToString(),
                1000,// 游戏服ID，没有服务器的游戏填1000
                paramBillNo,// 游戏唯一订单号
                paramBillTitle,// 产品名称
                productID,// 产品ID
                roleKey, // 玩家账号ID
                roleName, // 玩家昵称
                "appName", // 游戏的名称
                DownloadManager.loginServerInfo + JuheConfig.notifyUrl);// 游戏服务端提供的发送订单成功回调地址
        }
    }
}

/*
 * Forwards the platform hooks to QuickSDKGameSdk, calling it only when running on Android for all
 * but account switching, which is always forwarded. Payment maps the card type to a fixed product
 * name and quantity before calling pay, and server login is left to QuickSDKCallbackMessage.
 */
using UnityEngine;

public class QuickSDKAndroidSDK : BasePlatform
{
    //平台初始化
    public override void pxPlatformInit()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Both init arguments are empty strings; isInit is set later in
            // QuickSDKCallbackMessage.OnInitResult, not here.
            QuickSDKGameSdk.initSDK(string.Empty, string.Empty);
        }
    }

    //平台登陆
    public override void pxPlatformLogin()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            QuickSDKGameSdk.login();
        }
    }

    //退出
    public override void pxPlatformLogout()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            QuickSDKGameSdk.logout();
        }
    }

    //退出游戏
    public override void pxPlatformExit()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            QuickSDKGameSdk.exit();
        }
    }

    //平台中心
    public override void pxPlatformCenter()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            QuickSDKGameSdk.openUserCenter();
        }
    }

    //平台切换
    public override void pxPlatformSwitchUser()
    {
        QuickSDKGameSdk.openSwitchAccount();
    }

    //平台支付
    public override void pxPlatformPayRMB(int amount, string paramBillNo, string productName, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("quickSDK pxPlatformPayRMB " + amount + " " + paramBillNo);
            // monthCard 1, 3 and 2 buy one card named month, week or permanent card; any other
            // value buys 元宝 with awardYuanBao left as passed. The incoming product name is always
            // replaced.
            if (monthCard == 1)
            {
                awardYuanBao = 1;
                productName = "月卡";
            }else if(monthCard == 3)
            {
                awardYuanBao = 1;
                productName = "周卡";
            }
            else if (monthCard == 2)
            {
                awardYuanBao = 1;
                productName = "永久卡";
            }
            else
            {
                productName = "元宝";
            }
            // SetPayUserInfo is called before every pay request.
            QuickSDKGameSdk.SetPayUserInfo();
            QuickSDKGameSdk.pay(paramBillNo, productName, awardYuanBao, amount, productID);
            // Only for the service ID in QUICK_YOUAI_CODE does the game open the result panel
            // itself after calling pay.
            if (QuickSDKGameSdk.getServiceId() == QuickSDKConstants.QUICK_YOUAI_CODE)
            {
                Debug.Log("游爱平台支付接口调用");

                UIPanelManagerLocal.instance.OpenPanel("City/RechrgeResultPanel", new object[0]);
                ForceInputCtrl.ShowForceInputPanel(false, null, false, 0);
            }
        }
    }

    //平台中心
    public override void pxUserLoginCenterServer()
    {
        // Uses the channel, user ID and token that QuickSDKCallbackMessage stored in its static
        // fields.
        QuickSDKCallbackMessage.SendQuickSDKLoginResultToServer();
    }
}

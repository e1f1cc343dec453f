/*
 * Maps the BasePlatform overrides onto static MoreFunGameSDK calls: payment passes the bill title
 * as product name, the bill number as extra info and a count fixed at "1", and switching user
 * simply logs out.
 */
using UnityEngine;

public class MoreFunPlatform : BasePlatform
{
    public override void pxPlatformInit()
    {
        MoreFunGameSDK.MoreFunSDKInit();
    }

    public override void pxPlatformLogin()
    {
        MoreFunGameSDK.MoreFunLogin();
    }

    public override void pxPlatformLogout()
    {
        MoreFunGameSDK.MoreFunLogout();
    }

    public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
    {
        MoreFunGameSDK.MoreFunPay(productID, paramBillTitle, "1", amount.ToString(), paramBillNo);
    }

    public override void pxPlatformSwitchUser()
    {
        MoreFunGameSDK.MoreFunLogout();
    }
}

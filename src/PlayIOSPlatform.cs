/*
 * Routes the platform hooks for login, payment, account switching and logout to the static
 * PlayIOSSDK calls.
 */
using UnityEngine;

public class PlayIOSPlatform : BasePlatform
{
    public override void pxPlatformLogin()
    {
        PlayIOSSDK.PlayIOSLogin();
    }

    public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
    {
        PlayIOSSDK.PlayIOSPay(productID, paramBillTitle, amount.ToString(), paramBillNo);
    }

    public override void pxPlatformSwitchUser()
    {
        PlayIOSSDK.PlayIOSSwitchUser();
    }

    public override void pxPlatformLogout()
    {
        // Logout returns to the login screen first, then reuses the SDK's switch-user call.
        Main.ReturnTOLogin(true, true);

        PlayIOSSDK.PlayIOSSwitchUser();
    }
}

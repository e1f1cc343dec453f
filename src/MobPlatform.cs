/// <summary>
/// 将通用平台调用转给 Mob SDK
/// </summary>
public class MobPlatform : BasePlatform
{
    public override void pxPlatformInit()
    {
        MobGameSDK.MobSDKInit();
    }

    public override void pxPlatformLogin()
    {
        MobGameSDK.MobLogin();
    }

    public override void pxPlatformLogout()
    {
        MobGameSDK.MobLogout();
    }

    /// <summary>
    /// Switching user is a plain logout; the SDK's logout callback then returns to the login
    /// screen.
    /// </summary>
    public override void pxPlatformSwitchUser()
    {
        MobGameSDK.MobLogout();
    }

    public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
    {
        // The count is always "1", the amount becomes the price string and the bill number goes as
        // exinfo; zoneID, roleId and the remaining arguments are not sent.
        MobGameSDK.MobPay(productID, paramBillTitle, "1", amount.ToString(), paramBillNo);
    }
}

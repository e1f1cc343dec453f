/*
 * Besides one-line forwarding of init, login, user center, logout and account switch, it builds
 * the payment call. The bill number gets the app id appended after a "|". A charge template found
 * by product id supplies localized name and reward text, the player's level and VIP level are sent
 * as strings, and the amount is recorded after the SDK call. The instance and static pay methods
 * follow the same steps.
 */
using UnityEngine;

/// <summary>
/// Adapter that routes the generic platform calls to the MinoLor SDK wrapper.
/// </summary>
public class MinoLorPlatform : BasePlatform
{
    public MinoLorPlatform() { }

    public override void pxPlatformInit()
    {
        MinoLorGameSdk.Gallenex_Init();
    }
    public override void pxPlatformLogin()
    {
        MinoLorGameSdk.Gallenex_Login();
    }
    public override void pxPlatformCenter()
    {
        MinoLorGameSdk.Gallenex_GoCenter();
    }
    public override void pxPlatformLogout()
    {
        MinoLorGameSdk.Gallenex_Logout();
    }
    public override void pxPlatformSwitchUser()
    {
        MinoLorGameSdk.Gallenex_SwitchAccount();
    }

    /// <summary>
    /// Passes amount to the SDK unchanged, while MinolorPayRMB multiplies its amount by 100, so the
    /// two entry points take amounts in different units.
    /// </summary>
    public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle,
        string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
    {
        Debug.Log("MinoLor pxPlatformPayRMB " + amount + " " + paramBillNo);
        // Reads RoleDataCenter directly, so role info must be loaded before a payment is started.
        string roleLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv.ToString();
        string vipLevel = RoleDataCenter.roleInfoData.roleInfoBean.vipLv.ToString();

        string roleName = string.Empty;
        string pack = string.Empty;
        // For example, bill number "A1" with app id "X" is sent as "A1|X".
        paramBillNo = paramBillNo + "|" + MinoLorConfig.appid;

        ChargeTemplateVO vo = GetChargeTemplateVOByProductId(productID);
        // When no template matches, roleName and pack are passed to the SDK as empty strings.
        if (vo != null)
        {
            roleName = StormLocalization.Get(vo.nameLangId);
            pack = StormLocalization.Get(vo.rewardContent);
        }
        MinoLorGameSdk.Gallenex_Pay(productID, amount.ToString(), roleName, "1", pack, "http://203.0.113.10:80/game_login/testCharge.py", paramBillNo, roleLevel, vipLevel);
        GalleNexLogUtil.RecordChargeInfo(amount);
    }

    public static void MinolorPayRMB(float amount, string paramBillNo, string paramBillTitle,
        string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
    {
        Debug.Log("MinoLor pxPlatformPayRMB " + amount + " " + paramBillNo);
        string roleLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv.ToString();
        string vipLevel = RoleDataCenter.roleInfoData.roleInfoBean.vipLv.ToString();

        string roleName = string.Empty;
        string pack = string.Empty;
        paramBillNo = paramBillNo + "|" + MinoLorConfig.appid;

        ChargeTemplateVO vo = GetChargeTemplateVOByProductId(productID);
        if (vo != null)
        {
            roleName = StormLocalization.Get(vo.nameLangId);
            pack = StormLocalization.Get(vo.rewardContent);
        }
        MinoLorGameSdk.Gallenex_Pay(productID, (amount * 100).ToString(), roleName, "1", pack, "http://203.0.113.10:80/game_login/testCharge.py", paramBillNo, roleLevel, vipLevel);
        // Records the amount as received, not the value scaled for the SDK call above.
        GalleNexLogUtil.RecordChargeInfo(amount);
    }

    // 在Unity收到登陆服信息后，发送渠道帐号登陆中心服协议给中心服，这里是可选的，不强制收Unity。
    public override void pxUserLoginCenterServer()
    {
        // Reads the UID and token from the SDK at call time and forwards both through the callback
        // message sender.
        string userID = MinoLorGameSdk.getUID();
        string token = MinoLorGameSdk.getToken();
        MinoLorCallbackMessage.SendMinoLorLoginResultToServer(userID, token);
    }

    // detail: 获取ChargeTemplateVO，根据projectID匹配
    public static ChargeTemplateVO GetChargeTemplateVOByProductId(string projectId)
    {
        // Scans every template, comparing appstoreType with the product id. The loop does not stop
        // early, so with duplicates the last match is returned, and null is returned when none
        // match.
        ChargeTemplateVO returnVal = null;
        for (int i = 0; i < ChargeTemplateVODataCenter.instance.array.Length; ++i)
        {
            if (ChargeTemplateVODataCenter.instance.array[i].appstoreType == projectId)
            {
                returnVal = ChargeTemplateVODataCenter.instance.array[i];
            }
        }
        return returnVal;
    }
}

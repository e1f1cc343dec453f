/*
 * Implements the BasePlatform hooks for Google Play by delegating login, logout and payment to
 * GooglePlayGameSDK. Nothing happens unless the app runs on Android, and the platform-center hook
 * has an empty Android branch.
 */
using UnityEngine;
public class GooglePlayPlatform : BasePlatform
{
	#region 关键方法 对sdk进行调用

	/// <summary>
	/// 调用登录 
	/// </summary>
	public override void pxPlatformLogin()
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            GooglePlayGameSDK.GoogleLogin();
        }
	}
	
	/// <summary>
	/// 调用sdk 官方充值中心 - 大部分没有 可不用填写
	/// </summary>
	public override void pxPlatformCenter()
	{
        if (Application.platform == RuntimePlatform.Android)
        {
        }
	}
	
	/// <summary>
	/// 调用登出
	/// </summary>
	public override void pxPlatformLogout()
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            GooglePlayGameSDK.GoogleLogout();
		}
	}
	
	/// <summary>
	/// 调用sdk充值
	/// </summary>
	public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            // Only the bill number, product id and amount reach the SDK; the int amount converts
            // implicitly to the float money parameter, so 30 arrives as 30.0.
            GooglePlayGameSDK.GooglePay(paramBillNo, productID, amount);
        }
    }
	#endregion
}

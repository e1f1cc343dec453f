/*
 * Holds the login request path and query template that QuickSDKCallbackMessage fills with
 * string.Format.
 */
using UnityEngine;

public static class QuickSDKConfig
{
    /// <summary>
    /// 登陆接口
    /// </summary>
    public static string loginMethod = "loginQuickSdk.py?sdkUin={0}&sdkToken={1}&channelType={2}&gameCode={3}&safeMd5={4}&sdkAppId={5}&serverShowEnum=2";
}

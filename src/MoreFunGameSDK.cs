/*
 * Static entry points called for the PLATFORM_MOREFUN channel; each method only writes a "Call:"
 * log line naming itself, and MoreFunTrackTutorial does nothing, so every argument, including the
 * payment fields, is ignored.
 */
using UnityEngine;

public class MoreFunGameSDK
{
    public static void MoreFunSDKInit()
    {
        Debug.Log("Call:MoreFunSDKInit");
    }

    public static void MoreFunLogin()
    {
         Debug.Log("Call:MoreFunLogin");
    }

    public static void MoreFunPay(string productId, string productName, string productCount, string productPrice, string exinfo)
    {
        Debug.Log("Call:MoreFunPay");
    }

    public static void MoreFunLogout()
    {
        Debug.Log("Call:MoreFunLogout");
    }

    public static void MoreFunTrackEventForLevel()
    {
        Debug.Log("Call:MoreFunTrackEventForLevel");
    }

    public static void MorefunPayTrack()
    {
        Debug.Log("Call:MorefunPayTrack");
    }

    public static void MoreFunTrackTutorial()
    {
    }
}

/*
 * Static SDK entry points for login, payment, user-info upload and account switching; each one
 * only writes a Unity debug log line naming the call.
 */
using UnityEngine;

public class PlayIOSSDK : MonoBehaviour
{
    public static void PlayIOSLogin()
    {
        Debug.Log("Call:PlayIOSLogin");
    }

    public static void PlayIOSPay(string productId, string productName, string productPrice, string orderId)
    {
        Debug.Log("Call:PlayIOSPay");
    }

    public static void UploadUserInfo()
    {
        Debug.Log("Call:PlayIOSUploadUserInfo");
    }

    public static void PlayIOSSwitchUser()
    {
        Debug.Log("Call:PlayIOSSwitchUser");
    }
}

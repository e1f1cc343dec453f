/*
 * Forwards Google Play login, logout and payment requests from Unity to a fixed Java class. Each
 * request goes through one shared CSharpCallJavaBridge as a method name plus arguments.
 */
using UnityEngine;
public class GooglePlayGameSDK
{
    private const string GOOGLEPLAY_SDK_JAVA_CLASS = "com.dratavo.zombie.GooglePlayGameSdk";
    private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge(GOOGLEPLAY_SDK_JAVA_CLASS);

    public static void GoogleLogin()
    {
        bridge.CallMethodReturnVoid("GoogleLogin");
    }
    public static void GoogleLogout()
    {
        bridge.CallMethodReturnVoid("GoogleLogout");
    }

    public static void GooglePay(string orderid, string productid, float money)
    {
        bridge.CallMethodReturnVoid("GooglePay",orderid, productid, money);
    }
}

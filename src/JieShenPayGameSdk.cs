/*
 * Calls static methods of a fixed Java class by name for JieShenPay init and payment, forwarding
 * the arguments unchanged.
 */
using UnityEngine;

public class JieShenPayGameSdk : MonoBehaviour
{
    private const string SDK_JAVA_CLASS = "com.dratavo.fblx.official.JieShenPayGameSdk";

    public static void initSDK()
    {
        print("call initSDK....");
        callSdkApi("initSDK");
    }

    //捷神平台充值
    public static void pay(string appId, string productName, string deviceInfo,string nofityurl, string orderID, string shopID,string money)
    {
        callSdkApi("pay", appId, productName, deviceInfo, nofityurl,orderID, shopID, money);
    }

    private static void callSdkApi(string apiName, params object[] args)
    {
        log("Unity3D " + apiName + " calling...");
        // A fresh AndroidJavaClass is created for each call and disposed by the using block; the
        // Java class must expose a static method with this name whose parameters match these
        // arguments in order.
        using (AndroidJavaClass jclass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            jclass.CallStatic(apiName, args);
        }
    }

    private static void log(string msg)
    {
        MonoBehaviour.print(msg);
    }
}

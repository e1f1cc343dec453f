/*
 * Wraps static methods of a fixed Java class for the Juhe SDK. initSDK, login, pay and realPay
 * make calls with no result through callSdkApi, while getUID, getSessionID and getToken each
 * return a string from the Java side. Every call opens a new AndroidJavaClass and disposes it
 * afterwards, so no Java handle is kept between calls.
 */
using UnityEngine;

public class JuheGameSdk : MonoBehaviour
{
    private const string SDK_JAVA_CLASS = "com.dratavo.tfsgz.official.JuheGameSdk";

    /**
     * 传入参数快速初始化sdk库
     */
    public static void initSDK(string appid, string appKey, int apptype, string getUserInfoUrl)
    {
        print("call initSDK....");
        // apptype is passed as an int, so the Java initSDK must accept string, string, int, string
        // in this order.
        callSdkApi("initSDK", appid, appKey, apptype, getUserInfoUrl);
    }

    /// <summary>
    /// 登录
    /// </summary>
    public static void login()
    {
        print("call login....");
        callSdkApi("login");
    }

    /// <summary>
    /// 获取uid
    /// </summary>
    /// <returns> uid</returns>
    public static string getUID()
    {
        log("Unity3D getUID calling...");
        using (AndroidJavaClass jclass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            // Returns whatever the Java getUID yields; JuheCallbackMessage calls this after a
            // login callback with code 1.
            return jclass.CallStatic<string>("getUID");
        }
    }

    /// <summary>
    /// 获取sessionID
    /// </summary>
    /// <returns> sessionID</returns>
    public static string getSessionID()
    {
        log("Unity3D getSessionID calling...");
        using (AndroidJavaClass jclass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return jclass.CallStatic<string>("getSessionID");
        }
    }   

    /// <summary>
    /// 获取token
    /// </summary>
    /// <returns> token</returns>
    public static string getToken()
    {
        log("Unity3D getToken calling...");
        using (AndroidJavaClass jclass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            return jclass.CallStatic<string>("getToken");
        }
    }

    /// <summary>
    /// 充值
    /// </summary>
    /// <param name="exchangeRate">充值汇率信息</param>
    /// <param name="amount">充值价格</param>
    /// <param name="serverId">游戏服ID，没有服务器的游戏填1000</param>
    /// <param name="appOrderId">游戏唯一订单号</param>
    /// <param name="productName">产品名称</param>
    /// <param name="productId">产品ID</param>
    /// <param name="appUserId">玩家账号ID</param>
    /// <param name="appUserName">玩家昵称</param>
    /// <param name="appName">游戏的名称</param>
    /// <param name="notifyUrl">游戏服务端提供的发送订单成功回调地址</param>
    public static void pay(string exchangeRate, string amount,int serverId,string appOrderId, string productName, string productId, string appUserId, string appUserName, string appName, string notifyUrl)
    {
        // serverId stays an int while the other nine arguments are strings, so the Java pay method
        // must take ten parameters of exactly these types in this order.
        callSdkApi("pay",exchangeRate, amount, serverId, appOrderId, productName, productId, appUserId, appUserName, appName, notifyUrl);
    }

    private static void callSdkApi(string apiName, params object[] args)
    {
        log("Unity3D " + apiName + " calling...");
        using (AndroidJavaClass jclass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            jclass.CallStatic(apiName, args);
        }
    }

    private static void log(string msg)
    {
        MonoBehaviour.print(msg);
    }

    public static void realPay(string needcheckmsg)
    {
        // Completes a charge with the payload the game server returned from signing;
        // JuheCallbackMessage.GetSignResult calls it on a success reply.
        callSdkApi("realPay", needcheckmsg);
    }
}

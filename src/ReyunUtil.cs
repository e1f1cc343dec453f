/// <summary>
/// 热云统计上报
/// </summary>
public class ReyunUtil
{
    /// <summary>
    /// Created once for the class; every method below passes its own name and arguments through
    /// this one bridge and returns nothing.
    /// </summary>
    private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge("com.dratavo.fblx.ReyunUtil");

    public static void Init(string channelId)
    {
        bridge.CallMethodReturnVoid("Init", channelId);
    }

    public static void RegisterAccount(string accountId)
    {
        bridge.CallMethodReturnVoid("RegisterAccount", accountId);
    }

    public static void LoginAccount(string accountId)
    {
        bridge.CallMethodReturnVoid("LoginAccount", accountId);
    }

    public static void CreateRole()
    {
        bridge.CallMethodReturnVoid("CreateRole");
    }

    public static void StartPayment(string orderId, float amount)
    {
        // The order id and amount are passed in this order, with amount as a float.
        bridge.CallMethodReturnVoid("StartPayment", orderId, amount);
    }

    public static void ExitSDK()
    {
        bridge.CallMethodReturnVoid("ExitSDK");
    }
}

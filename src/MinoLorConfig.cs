using UnityEngine;

public static class MinoLorConfig
{
    /// <summary>
    /// 开发平台id
    /// </summary>
    public static string appid = "YOUR_APP_ID";
    /// <summary>
    /// 登录接口
    /// </summary>
    public static string loginMethod = "loginEaZQ.py?app_id={0}&sdkUin={1}&sdkToken={2}&serviceId={3}&gameCode={4}&safeMd5={5}&serverShowEnum=2";
    /// <summary>
    /// 支付接口
    /// </summary>
    public static string chargeMethod = "chargeKrZQ.py";
}

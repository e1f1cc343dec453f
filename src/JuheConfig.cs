/*
 * Static Juhe settings: app id and key, plus server script paths that JuheCallbackMessage appends
 * to the login server base and fills with string.Format.
 */
using UnityEngine;

/// <summary>
/// 聚合config
/// </summary>
public static class JuheConfig
{
    //聚合appid聚合AppKey
    public static string appid = "1";
    public static string appKey = "1";

    //验证聚合提供的token接口
    public static string loginMethod = "loginAndroidRealMi.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
    
    // 签名到服务器校验接口
    public static string signMethod = "juHeAndroidSignature.py?appId={0}&gameCode={1}&safeMd5={2}";

    public static string notifyUrl = "chargeAndroidJuHe.py";
}

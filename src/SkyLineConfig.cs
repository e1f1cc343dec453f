using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// 天行config
/// </summary>
public class SkyLineConfig
{
    //验证天行提供的token接口
    public static string loginMethod = "loginSkyLineSdk.py?sdkUin={0}&sdkToken={1}&channelType={2}&gameCode={3}&safeMd5={4}&serverShowEnum=2";
}

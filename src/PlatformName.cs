using UnityEngine;

/// <summary>
/// The device name sent with statistics and error reports.
/// </summary>
public class PlatformName
{
    public static string GetPlatformName()
    {
        string name = SystemInfo.deviceModel;
        if (string.IsNullOrEmpty(name))
        {
            name = SystemInfo.deviceName;
        }
        return name;
    }
}

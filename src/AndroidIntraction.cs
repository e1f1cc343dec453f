/*
 * Wraps static methods of one Java class on Android: platform type and copy go through a shared
 * CSharpCallJavaBridge, while the MAC address and IMEI calls each open and dispose their own
 * AndroidJavaClass.
 */
using UnityEngine;

/// <summary>
/// 安卓设备交互: 平台类型, 设备信息, 剪贴板
/// </summary>
public class AndroidIntraction
{
    private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge("com.dratavo.fblx.AndroidIntraction");

    public static int getPlatformType()
    {
        return bridge.CallMethodReturnInt("getPlatformType");
    }

    public static string getMacAddress()
    {
        // The using block disposes the Java class reference after each call.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.dratavo.fblx.AndroidIntraction"))
        {
            return jc.CallStatic<string>("getMacAddress");
        }
    }

    public static string getIMEI()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.dratavo.fblx.AndroidIntraction"))
        {
            return jc.CallStatic<string>("getIMEI");
        }
    }

    public static void CopyText(params object[] args)
    {
        bridge.CallMethodReturnVoid("CopyText", args);
    }
}

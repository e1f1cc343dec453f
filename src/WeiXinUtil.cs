/*
 * Sends a share through the Java bridge and keeps one callback to run when the native side reports
 * the result back as a message.
 */
using System;
using UnityEngine;

/// <summary>
/// 微信分享: 发送文本或链接, 分享结果由原生端发回 "WeiXinUtil" 物体的 OnShareResult
/// </summary>
public class WeiXinUtil : MonoBehaviour
{
    public enum SceneType
    {
        WXSceneSession = 0,
        WXSceneTimeline = 1,
        WXSceneFavorite = 2,
    }

    private static WeiXinUtil instance;
    private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge("com.dratavo.fblx.WeiXinUtil");
    private Action shareCallBack;

    /// <summary>
    /// Creates its own GameObject on first use and keeps it across scene loads; the object's name
    /// must stay as it is for the result to arrive.
    /// </summary>
    public static WeiXinUtil GetInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("WeiXinUtil");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<WeiXinUtil>();
        }
        return instance;
    }

    public void SendTextMessage(string text, SceneType scene, Action callBack)
    {
        // Only one callback is held, so a second share sent before the first result replaces it.
        shareCallBack = callBack;
        bridge.CallMethodReturnVoid("SendTextMessage", text, (int)scene);
    }

    public void SendLinkMessage(string title, string description, string url, SceneType scene, Action callBack)
    {
        shareCallBack = callBack;
        bridge.CallMethodReturnVoid("SendLinkMessage", title, description, url, (int)scene);
    }

    //分享结果, "0" 为成功
    public void OnShareResult(string code)
    {
        // The callback is cleared before it runs, so one result fires it at most once; any code
        // other than "0" drops it without calling it.
        Action callBack = shareCallBack;
        shareCallBack = null;
        if (code == "0" && callBack != null)
        {
            callBack();
        }
    }
}

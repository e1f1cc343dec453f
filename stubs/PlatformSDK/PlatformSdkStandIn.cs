// Stand-in for the native platform SDKs (sign-in, billing, share and analytics services) that the
// game's wrappers call through AndroidJavaClass. It receives each call by Java class name and method
// name through AndroidJavaObject.NativeCall, records it, and answers the way the native side does:
// a return value, or a JSON message sent to the callback GameObject's *Callback method.
// Settings (environment): PLATFORM_TYPE (default 0, no platform: the game's own account login),
// PLATFORM_SDK_USER_ID / PLATFORM_SDK_TOKEN (the signed-in user), PLATFORM_SDK_CALLBACK_OBJECT
// (name of the GameObject holding the *CallbackMessage components, default "Main").
// Payment answers unpaid (cancelled) unless a test's own call sets PayAnswersPaid; a share answers
// cancelled, so no share task is reported done for a share that never happened.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class PlatformSdkStandIn
{
    public struct Call
    {
        public string ClassName;
        public string Method;
        public object[] Args;
    }

    public static int PlatformType = Setting("PLATFORM_TYPE", 0);
    public static string UserId = Setting("PLATFORM_SDK_USER_ID", "sdk_user");
    public static string Token = Setting("PLATFORM_SDK_TOKEN", "sdk_token");
    public static string CallbackObject = Setting("PLATFORM_SDK_CALLBACK_OBJECT", "Main");

    /// <summary>Only a test's own call sets this; the stand-in never answers paid by itself.</summary>
    public static bool PayAnswersPaid;

    public static readonly List<Call> Calls = new List<Call>();

    [ModuleInitializer]
    internal static void Install()
    {
        AndroidJavaObject.NativeCall = Receive;
    }

    static int Setting(string name, int fallback)
    {
        int v;
        return int.TryParse(Environment.GetEnvironmentVariable(name), out v) ? v : fallback;
    }

    static string Setting(string name, string fallback)
    {
        string v = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(v) ? fallback : v;
    }

    static object Receive(string className, string method, object[] args)
    {
        Calls.Add(new Call { ClassName = className, Method = method, Args = args });
        string cls = className == null ? string.Empty : className.Substring(className.LastIndexOf('.') + 1);
        switch (cls)
        {
            case "AndroidIntraction": return Device(method);
            case "QuickSDKGameSdk": return QuickSdk(method);
            case "JuheGameSdk": return Juhe(method);
            case "MobGameSDK": return Mob(method);
            case "YiJieGameSdk": return YiJie(method);
            case "MinoLorGameSdk": return MinoLor(method);
            case "WeiXinUtil":
                if (method.StartsWith("Send")) Send("WeiXinUtil", "OnShareResult", "-2");
                return null;
        }
        // analytics (ReyunUtil, GallenexOpService, ...) and the rest: recorded, done.
        return null;
    }

    static object Device(string method)
    {
        if (method == "getPlatformType") return PlatformType;
        return null;
    }

    static object QuickSdk(string method)
    {
        const int ok = 1, fail = 0;
        switch (method)
        {
            case "initSDK": Answer("OnQuickSDKCallback", "InitSDK", ok, "init"); break;
            case "login": Answer("OnQuickSDKCallback", "Login", ok, "0|" + UserId + "|" + Token); break;
            case "openSwitchAccount": Answer("OnQuickSDKCallback", "SwitchUser", ok, "0|" + UserId + "|" + Token); break;
            case "logout": Answer("OnQuickSDKCallback", "Logout", ok, "logout"); break;
            case "pay": Answer("OnQuickSDKCallback", "Pay", PayAnswersPaid ? ok : fail, "{}"); break;
            case "getSDKAppID":
            case "getServiceId":
            case "getGameCodeId": return "0";
            case "IsShowExitDialogSupport":
            case "isopenSwitchAccountSupport":
            case "isOpenUserCenterSupport":
            case "isopenUserLogoutSupport": return "0";
        }
        return null;
    }

    static object Juhe(string method)
    {
        const int initOk = 2, loginOk = 1;
        switch (method)
        {
            case "initSDK": Answer("OnJuheGameSdkCallback", "InitSDK", initOk, "init"); break;
            case "login": Answer("OnJuheGameSdkCallback", "Login", loginOk, "login"); break;
            case "pay": Answer("OnJuheGameSdkCallback", "Pay", 0, PayAnswersPaid ? "00" : "-1"); break;
            case "getUID": return UserId;
            case "getSessionID":
            case "getToken": return Token;
        }
        return null;
    }

    static object YiJie(string method)
    {
        const int ok = 1, fail = 0;
        switch (method)
        {
            case "initSDK": Answer("OnYiJieSDKCallback", "InitSDK", ok, "init"); break;
            case "login": Answer("OnYiJieSDKCallback", "Login", ok, "0|" + UserId + "|" + Token); break;
            case "logout": Answer("OnYiJieSDKCallback", "Logout", ok, "logout"); break;
            case "pay": Answer("OnYiJieSDKCallback", "Pay", PayAnswersPaid ? ok : fail, "cancel"); break;
            case "getSDKAppID":
            case "getServiceId": return "0";
        }
        return null;
    }

    static object MinoLor(string method)
    {
        const int ok = 1, fail = 0;
        switch (method)
        {
            case "Gallenex_Login": AnswerStatus("Login", ok, Token + "|" + UserId + "|" + UserId, false); break;
            case "Gallenex_Logout": AnswerStatus("Logout", ok, "logout", false); break;
            case "Gallenex_Pay": AnswerStatus("Pay", PayAnswersPaid ? ok : fail, null, true); break;
            case "getUID":
            case "getUserName": return UserId;
            case "getSessionID":
            case "getToken": return Token;
            case "getServiceId": return "0";
        }
        return null;
    }

    /// <summary>The MinoLor callback: status and code, and for pay a data object (pbid, ssid).</summary>
    static void AnswerStatus(string type, int status, string data, bool pay)
    {
        JsonData json = new JsonData();
        json["callbackType"] = type;
        json["status"] = status;
        json["code"] = status;
        if (pay)
        {
            JsonData order = new JsonData();
            order["pbid"] = string.Empty;
            order["ssid"] = string.Empty;
            json["data"] = order;
        }
        else
        {
            json["data"] = data;
        }
        Send(CallbackObject, "OnMinoLorGameSdkCallback", json.ToJson());
    }

    static object Mob(string method)
    {
        switch (method)
        {
            case "MobSDKInit": Answer("OnMobCallback", "MobInit", 0, "init"); break;
            case "MobLogin": Answer("OnMobCallback", "MobLogin", 0, UserId + "|" + Token); break;
            case "MobLogout": Answer("OnMobCallback", "MobLogout", 0, "logout"); break;
            case "MobPay": Answer("OnMobCallback", "MobPay", PayAnswersPaid ? 0 : 1, "cancel"); break;
        }
        return null;
    }

    static void Answer(string callback, string type, int code, string data)
    {
        JsonData json = new JsonData();
        json["callbackType"] = type;
        json["code"] = code;
        json["data"] = data;
        Send(CallbackObject, callback, json.ToJson());
    }

    static void Send(string objectName, string callback, string message)
    {
        GameObject go = GameObject.Find(objectName);
        if (go != null) go.SendMessage(callback, message, SendMessageOptions.DontRequireReceiver);
    }
}

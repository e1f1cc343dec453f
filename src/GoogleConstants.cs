/*
 * callbackType values that OnGoogleCallback switches on to route the plugin's JSON messages.
 */
using UnityEngine;

public class GoogleConstants
{
    public const string CALLBACKTYPE_GooglePay = "GooglePay";
    public const string CALLBACKTYPE_GoogleLogin = "GoogleLogin";
    public const string CALLBACKTYPE_GoogleLogout = "GoogleLogout";
}

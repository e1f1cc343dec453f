/*
 * Google login path template whose four placeholders GetGoogleLoginResultToServerUrl fills.
 */
using UnityEngine;

public class GoogleConfig : MonoBehaviour
{
    public static string loginMethod = "loginAndroidgoogle.py?sdkToken={0}&gameCode={1}&safeMd5={2}&serverShowEnum=2&clientId={3}";
}

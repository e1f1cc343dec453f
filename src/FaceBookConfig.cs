/// <summary>
/// Login path template; SendLoginResultToServer fills its four placeholders.
/// </summary>
public class FaceBookConfig 
{
    public static string loginMethod = "loginFaceBookyx.py?sdkToken={0}&gameCode={1}&safeMd5={2}&sdkAppId={3}&serverShowEnum=2";
}

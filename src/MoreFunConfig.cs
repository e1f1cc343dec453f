/// <summary>
/// Holds the login request path and its query template.
/// </summary>
public class MoreFunConfig
{
    public static string loginMethod = "loginMF.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
}

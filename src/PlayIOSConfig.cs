/// <summary>
/// Login query template whose placeholders {0} to {4} the login URL builder fills.
/// </summary>
public class PlayIOSConfig
{
	public static string loginMethod = "loginDouble2.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&sdkAppId={4}&serverShowEnum=2";
}

/// <summary>
/// Holds the login server address and the query template that the login URL fills.
/// </summary>
public static class YiJieConfig{

	public static string tempLoginServerInfo = "http://203.0.113.164:8080/game_login/";

	#region login

	public static string loginMethod = "loginYiJieSdk.py?sdkUin={0}&sdkToken={1}&channelType={2}&gameCode={3}&safeMd5={4}&sdkAppId={5}&serverShowEnum=2";

	#endregion
}

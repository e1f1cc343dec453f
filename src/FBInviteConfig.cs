
/// <summary>
/// Holds the relative request paths for the Facebook invite server scripts as composite format
/// strings; FBInviteDataCenter prepends DownloadManager.loginServerInfo and fills the numbered
/// placeholders, and every query ends with a safeMd5 signature.
/// </summary>
public class FBInviteConfig
{
    #region  接口

    public static string fbGetMyName          = "buildFaceBook.py?passportId={0}&fbName={1}&gameCode={2}&safeMd5={3}";
    public static string fbMyFriendsToServer  = "addFaceBookFriend.py?passportId={0}&fbName={1}&fbFriendNames={2}&gameCode={3}&safeMd5={4}";
    public static string fbMyFriendsFromServer= "sendFaceBookFriend.py?passportId={0}&fbName={1}&gameCode={2}&safeMd5={3}";
    public static string fbCheckfaceBook      = "checkFaceBook.py?passportId={0}&gameCode={1}&safeMd5={2}";
    public static string fbSendFaceBookVim    = "sendFaceBookVim.py?passportId={0}&fbName={1}&fbFriendNames={2}&gameCode={3}&safeMd5={4}";

    #endregion
}

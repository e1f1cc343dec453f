/// <summary>
/// Result codes from the Facebook plugin; OnLoginResult treats zero as success.
/// </summary>
public class FaceBookErrorCode
{
    //登陆成功
    public const int SDK_LOGIN_SUCCESS = 0;
}

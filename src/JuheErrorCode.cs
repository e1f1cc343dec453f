/// <summary>
/// Juhe callback codes: 1 is login success, 2 init success.
/// </summary>
public class JuheErrorCode
{
    public const int JUHE_SDK_LOGIN_SUCCESS = 1;

    public const int JUHE_SDK_INIT_SUCCESS = 2;
}

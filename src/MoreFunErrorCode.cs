/// <summary>
/// Names the SDK result codes; the handlers treat 0 as success.
/// </summary>
public class MoreFunErrorCode
{
    public const int MoreFun_SDK_SUCCESS = 0;

    public const int MoreFun_SDK_FAIL = 1;
}

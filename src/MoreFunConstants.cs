/// <summary>
/// Names the callbackType strings that OnMoreFunCallback matches in its switch.
/// </summary>
public class MoreFunConstants
{
    public const string CALLBACKTYPE_MoreFunInit = "MoreFunInit";

    public const string CALLBACKTYPE_MoreFunPay = "MoreFunPay";

    public const string CALLBACKTYPE_MoreFunLogin = "MoreFunLogin";

    public const string CALLBACKTYPE_MoreFunLogout = "MoreFunLogout";
}

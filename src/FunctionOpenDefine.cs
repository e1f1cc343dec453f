/// <summary>
/// Function ids (as in the opened-function list RoleDataCenter keeps) that code names directly.
/// </summary>
public class FunctionOpenDefine
{
    public const int FunID_BlackMarket = 58;
    public const int LIMIT_RECRUIT = 72;
    public const int NEWLIMIT_RECRUIT = 73;

    public enum FunctionEnum
    {
        SpecialPriceSHOP = 110,
    }
}

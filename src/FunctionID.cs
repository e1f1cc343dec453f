/// <summary>
/// Function ids named by number, as RoleDataCenter.IsFunctionOpened and FunctionOpenMgr take
/// them (ints); each is the matching EmFunctionID value.
/// </summary>
public static class FunctionID
{
    public const int FunctionID_3 = (int)EmFunctionID.GodClub;
    public const int FunctionID_5 = (int)EmFunctionID.SignIn;
    public const int FunctionID_12 = (int)EmFunctionID.Arena;
    public const int FunctionID_22 = (int)EmFunctionID.DailyInstance;
    public const int FunctionID_23 = (int)EmFunctionID.LookForGod;
    public const int FunctionID_25 = (int)EmFunctionID.GrowthFund;
    public const int FunctionID_27 = (int)EmFunctionID.MysteriousShop;
    public const int FunctionID_29 = (int)EmFunctionID.InfiniteTower;
    public const int FunctionID_30 = (int)EmFunctionID.WorldBoss;
    public const int FunctionID_115 = (int)EmFunctionID.ClubWar;
    public const int FunctionID_117 = (int)EmFunctionID.StageGift;
    public const int FunctionID_120 = (int)EmFunctionID.TeamFighting;
    public const int FunctionID_132 = (int)EmFunctionID.BlackMarket;
}

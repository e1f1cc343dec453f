/// <summary>
/// Kinds named by RedPointManager.cs.
/// </summary>
public enum EmLotteryFreeType
{
    EmInTimeCD = 0,
    EmRechargeCD = 1,
}

/// <summary>
/// Kinds named by RedPointManager.cs.
/// </summary>
public enum EmLotteryFreeType
{
    EmInTimeCD = 1,
    EmRechargeCD = 2,
}

/// <summary>
/// Kinds named by UIGrowthFundPanel.cs.
/// </summary>
public enum EFunctionTempID
{
    Recharge = 0,
}

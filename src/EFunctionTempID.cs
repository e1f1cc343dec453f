/// <summary>
/// Function ids named by UIGrowthFundPanel.cs; the values are those of EmFunctionID.
/// </summary>
public enum EFunctionTempID
{
    Recharge = (int)EmFunctionID.Recharge,
}

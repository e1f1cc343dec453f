/// <summary>
/// Kinds named by UIOperationGrowGiftbagTempPanel.cs.
/// </summary>
public enum EmOpenFunctionID
{
    SDK_Switch = 0,
    PayType = 1,
}

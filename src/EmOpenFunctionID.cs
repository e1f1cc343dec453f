/// <summary>
/// Kinds named by UIOperationGrowGiftbagTempPanel.cs.
/// </summary>
public enum EmOpenFunctionID
{
    SDK_Switch = (int)EmFunctionID.JUHE_IOS_CHARGE,
    PayType = (int)EmFunctionID.JUHE_PANEL_OPEN,
}

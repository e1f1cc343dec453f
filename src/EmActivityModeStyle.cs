/// <summary>
/// Kinds named by UIOperationGrowGiftbagTempPanel.cs.
/// </summary>
public enum EmActivityModeStyle
{
    EachActivityExchange = 2,
}

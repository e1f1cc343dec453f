/// <summary>
/// Kinds named by UIOperationGrowGiftbagTempPanel.cs.
/// </summary>
public enum GiftMode
{
    Reward = 0,
    Gift = 1,
}

/// <summary>
/// Kinds named by ChargefeeGCHandler.cs, MainCityUIPanel.cs, OperationActivityDataCenter.cs.
/// </summary>
public enum CashRedPacketType
{
    chargeRedPacket = 0,
    LevelRedPacket = 1,
}

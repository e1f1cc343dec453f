/// <summary>
/// Kinds named by OrnamentStrengthPanel.cs.
/// </summary>
public enum EmOrnamentsType
{
    JINGMAO = (int)EmEquipPosition.JINGYANSHIPING,
}

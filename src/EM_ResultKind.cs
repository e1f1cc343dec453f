/// <summary>
/// Kinds named by PVPResultPanel.cs.
/// </summary>
public enum EM_ResultKind
{
    ornamentDebris = (int)EItemType.ornaments,
    LadderMatchIntegral = (int)EItemType.LadderMatchScore,
}

/// <summary>
/// Kinds named by PVPResultPanel.cs.
/// </summary>
public enum EM_ResultKind
{
    ornamentDebris = 0,
    LadderMatchIntegral = 1,
}

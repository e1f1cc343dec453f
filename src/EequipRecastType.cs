/// <summary>
/// Kinds named by UIArtifactRefinePanel.cs.
/// </summary>
public enum EequipRecastType
{
    ArtifactRefine = 0,
}

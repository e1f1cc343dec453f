/// <summary>
/// Kinds named by UIArtifactDetailPanel.cs.
/// </summary>
public enum EM_NewFunctionID
{
    Artifact_One = 0,
    ArtifactRefine = 35,
}

/// <summary>
/// Kinds named by UIArtifactRefineProperty.cs.
/// </summary>
public enum ExclusiveType
{
    exclusiveArtifactRandom = 0,
}

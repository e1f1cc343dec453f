/// <summary>
/// Kinds named by OrnamentStrengthPanel.cs.
/// </summary>
public enum EmItemQuality
{
    Purple = 3,
}

/// <summary>
/// Kinds named by OrnamentDataCenter.cs.
/// </summary>
public enum EmQualityType
{
    GREEN = 2,
}

/// <summary>
/// Kinds named by OrnamentDataCenter.cs.
/// </summary>
public enum EmOrnamentDetailType
{
    TO_UP = 3,
}

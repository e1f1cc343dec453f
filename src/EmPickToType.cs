/// <summary>
/// Kinds named by UILadderMatchPage.cs.
/// </summary>
public enum EmPickToType
{
    EmPickToTypeMoney = 0,
}

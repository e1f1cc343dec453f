/// <summary>
/// Kinds named by HaremDataCenter.cs.
/// </summary>
public enum HaremStatus
{
    HAREM_IN_BATTLE_YES = 1,
}

/// <summary>
/// Kinds named by RedPointManager.cs.
/// </summary>
public enum EmHeroStarType
{
    EmHeroStarPurple = 0,
}

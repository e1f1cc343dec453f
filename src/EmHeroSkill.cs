/// <summary>
/// Kinds named by HeroStaticShowPanel.cs.
/// </summary>
public enum EmHeroSkill
{
    PVE = 1,
    PVP = 2,
}

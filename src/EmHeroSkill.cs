/// <summary>
/// Kinds named by HeroStaticShowPanel.cs.
/// </summary>
public enum EmHeroSkill
{
    PVE = 0,
    PVP = 1,
}

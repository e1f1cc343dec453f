/// <summary>
/// Kinds named by UIRetrieveHeroRebronPanel.cs, UIRetrieveHeroSplitPanel.cs.
/// </summary>
public enum HeroListType
{
    Hero = 0,
}

/// <summary>
/// Kinds named by HeroHandBookUI.cs.
/// </summary>
public enum EmWindowType
{
    Hero = (int)EItemType.Hero,
}

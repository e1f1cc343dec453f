/// <summary>
/// Kinds named by HeroAttributePanel.cs.
/// </summary>
public enum HeroColorLevel
{
    COLOR_DEFAULT = 0,
}

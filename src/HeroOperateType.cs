/// <summary>
/// Kinds named by HeroInfoPanelAttributePage.cs.
/// </summary>
public enum HeroOperateType
{
    HeroInfo = 0,
    HeroEvolution = 1,
}

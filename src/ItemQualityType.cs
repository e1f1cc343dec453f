/// <summary>
/// Kinds named by GetNewHaremHeroPanel.cs.
/// </summary>
public enum ItemQualityType
{
    WHITE = 0,
}

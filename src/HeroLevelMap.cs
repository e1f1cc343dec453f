/// <summary>
/// Hero quality grades as icon frames use them: 3 purple, 4 red, 5 gold.
/// </summary>
public enum HeroLevelMap
{
    LEVEL_3 = 3,
    LEVEL_4 = 4,
    LEVEL_5 = 5,
}

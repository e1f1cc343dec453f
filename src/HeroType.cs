/// <summary>
/// Hero kinds GetHeroData is asked for. Every hero stands in a tower and attacks from it, so
/// TOWER_ATTACK is camp 0: all heroes.
/// </summary>
public static class HeroType
{
    public const int TOWER_ATTACK = 0;
}

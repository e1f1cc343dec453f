/// <summary>
/// The hero standing on one slot of a lineup: its server key and template id; heroKey 0 is an
/// empty slot.
/// </summary>
public struct ArenaUpHeroPosData
{
    public static readonly ArenaUpHeroPosData empty = new ArenaUpHeroPosData(0, 0);

    public long heroKey;
    public int heroId;

    public ArenaUpHeroPosData(long heroKey, int heroId)
    {
        this.heroKey = heroKey;
        this.heroId = heroId;
    }
}

/// <summary>
/// Pairs one server entry with a stored level, head icon and name.
/// </summary>
public class GameServerEverLogedVO 
{
    public GameServerVO serverVOInfo;

    public int level;

    public int headIcon;

    public string name;

}

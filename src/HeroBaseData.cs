/// <summary>
/// A hero of the player on a server logged in before, as GameServerEverLogedVO lists it. Nothing
/// reads its members yet.
/// </summary>
public class HeroBaseData
{
}

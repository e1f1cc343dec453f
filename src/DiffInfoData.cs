/// <summary>
/// The level progress of the player on a server logged in before, as GameServerEverLogedVO
/// holds it. Nothing reads its members yet.
/// </summary>
public class DiffInfoData
{
}

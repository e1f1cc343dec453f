/// <summary>
/// The level progress of the role kept on a game server the player logged into before
/// (GameServerEverLogedVO.DiffLevels); the login-centre reply the client parses carries none yet.
/// </summary>
public class DiffInfoData
{
}

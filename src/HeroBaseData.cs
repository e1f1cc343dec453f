/// <summary>
/// A hero of the role kept on a game server the player logged into before
/// (GameServerEverLogedVO.heros); the login-centre reply the client parses carries none yet.
/// </summary>
public class HeroBaseData
{
}

/// <summary>
/// Reply codes for a game-server list request: 200 is OK, 201 to 203 are failures.
/// </summary>
public enum EGetGameserverListRes
{
	CLIENT_GAME_SERVE_OK = 200,
	CLIENT_GAME_SERVE_CLIENTBATCH_INVALID = 201,
	CLIENT_GAME_SERVE_PARAM_INVALID = 202,
	CLIENT_GAME_SERVE_NULLLIST = 203
}

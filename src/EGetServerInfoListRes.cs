/// <summary>
/// Reply codes for a public server-info list request, numbered upward from 100.
/// </summary>
public enum EGetServerInfoListRes
{
	CLIENT_PUB_SERVE_OK = 100,
	CLIENT_PUB_SERVE_PARAM_INVALID = 101,
	CLIENT_PUB_SERVE_CLIENTBATCH_INVALID = 102
}

/// <summary>
/// Holds one server's ID, name, address, port, state flags and optional HTTPS address as plain
/// fields.
/// </summary>
public class GameServerVO
{
	public int serverID;
	
	public string serverName;
	
	public string url;
	
	public string port;
	
	public int serverState;
	
	public int serverWorking;
	
	public int showServerID;

    public int linkServerId;

    public int isHttps;

    public string httpsServerAddress;

}

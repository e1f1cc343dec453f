/*
 * Groups game servers under one area ID, keeping the area's full server list next to the list of
 * servers the player has logged into before.
 */
using System.Collections.Generic;

public class GameServerArea 
{
    public List<GameServerVO> gameServers;

    public List<GameServerEverLogedVO> gameServersEverLogined;

    public int areaID;

    public GameServerArea()
    {
        gameServers = new List<GameServerVO>();
        gameServersEverLogined = new List<GameServerEverLogedVO>();
    }

    public GameServerArea(int id)
    {
        areaID = id;
        gameServers = new List<GameServerVO>();
        gameServersEverLogined = new List<GameServerEverLogedVO>();
    }

}

/*
 * Holds one hero's template, server data, path, tower and spawn state.
 */
using UnityEngine;

public class MassPVPHeroData
{
    public HeroTemplateVO heroTmpl;
    public HeroAttributeBean heroServerData;
    public int pathID;
    public int towerID;
    public bool isMyHero;

    public float spawnTime;
    public bool isSpawned;
}

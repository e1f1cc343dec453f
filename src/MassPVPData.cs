/*
 * Holds the two hero rosters of a mass PvP battle and releases the heroes one at a time as battle
 * time passes. AddHero turns a tower ID into a slot index, and that slot picks both the hero's
 * spawn time and its path. InitData clears every spawn flag. CheckSpawnHero, polled with the
 * battle clock, then hands out each due hero once, own side first.
 */
using System.Collections.Generic;
using UnityEngine;

public class MassPVPData
{
    private const int TOWER_COUNT = 9;
    private const float SPAWN_INTERVAL = 1.0f;

    /// <summary>
    /// Path per slot. Own heroes use paths 0–2 and enemy heroes use 3–5, in the same rotation per
    /// slot.
    /// </summary>
    private static int[] MY_PATH_ID = {1, 0, 2, 1, 0, 2, 1, 0, 2};
    private static int[] ENEMY_PATH_ID = {4, 3, 5, 4, 3, 5, 4, 3, 5};
    
    /// <summary>
    /// Spawn time per slot. It is compared directly against the battleTime passed to
    /// CheckSpawnHero.
    /// </summary>
    private static int[] SPAWN_TIME = { 0, 0, 0, 2, 2, 2, 3, 3, 3 };

    public bool allHeroSpawed;
    public List<MassPVPHeroData> myHeroList = new List<MassPVPHeroData>();
    public List<MassPVPHeroData> enemyHeroList = new List<MassPVPHeroData>();

    public MassPVPData()
    {
    }

    public void Init()
    {

    }

    public MassPVPHeroData AddHero(bool isMy, int towerID, TowerHeroData towerHeroData)
    {
        MassPVPHeroData heroData = new MassPVPHeroData();
        heroData.heroTmpl = towerHeroData.heroTemp;
        heroData.heroServerData = towerHeroData.heroBean;
        heroData.towerID = towerID;
        heroData.isMyHero = isMy;
        // Tower IDs 1–9 and 11–19 both map to slots 0–8, which is the range the nine-entry tables
        // hold. For example, tower 14 gives index 3, spawnTime 2, and path 1 for own heroes or 4
        // for enemy heroes.
        var index = towerID < 10 ? towerID - 1 : towerID - 11;
        heroData.spawnTime = SPAWN_TIME[index];
        
        if (isMy)
        {
            heroData.pathID = MY_PATH_ID[index];
            myHeroList.Add(heroData);
        }
        else
        {
            heroData.pathID = ENEMY_PATH_ID[index];
            enemyHeroList.Add(heroData);
        }

        return heroData;
    }

    public void RemoveHero(bool isMy, int heroID)
    {
        if (isMy)
        {
            // Breaking right after Remove stops the foreach before it steps over the changed list.
            // Only the first hero with that heroID is removed.
            foreach (var hero in myHeroList)
            {
                if (hero.heroTmpl.heroID == heroID)
                {
                    myHeroList.Remove(hero);
                    break;
                }
            }
        }
        else
        {
            foreach (var hero in enemyHeroList)
            {
                if (hero.heroTmpl.heroID == heroID)
                {
                    enemyHeroList.Remove(hero);
                    break;
                }
            }
        }
    }

    public void InitData()
    {
        allHeroSpawed = false;

        foreach (var hero in myHeroList)
        {
            hero.isSpawned = false;
        }

        foreach (var hero in enemyHeroList)
        {
            hero.isSpawned = false;
        }
    }

    public MassPVPHeroData CheckSpawnHero(float battleTime)
    {
        foreach (var hero in myHeroList)
        {
            // Each call returns at most one hero. A caller must keep calling until null to release
            // every hero that is due at this time.
            if (!hero.isSpawned && hero.spawnTime <= battleTime)
            {
                hero.isSpawned = true;
                return hero;
            }
        }

        foreach (var hero in enemyHeroList)
        {
            if (!hero.isSpawned && hero.spawnTime <= battleTime)
            {
                hero.isSpawned = true;
                return hero;
            }
        }

        return null;
    }
}

/*
 * Base behaviour for level managers: it keeps the level's actor lists (preloaded, heroes,
 * monsters, end points), reads the scene's LevelInfo lazily, and turns building presses into calls
 * to an overridable hook. A press stores the building and a later click passes its name and
 * function ID to OnBuildingFunctionCall. Heroes taken out of play are parked in preloadList, can
 * be found again by ID or key, and are destroyed by UnloadPreloadHeroRes. Most lifecycle methods
 * here are empty virtual hooks.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelManagerBase : MonoBehaviour
{
    private LevelInfo _levelInfo;
    protected IrregularObject currentPressSceneObj;

    protected List<ActorAIBase> preloadList = new List<ActorAIBase>();
    protected List<ActorAIBase> heroList = new List<ActorAIBase>();
    protected List<ActorAIBase> monsterList = new List<ActorAIBase>();
    protected List<EndPointAI> endPointList = new List<EndPointAI>();

    /// <summary>
    /// Reads LevelInfo.instance again on every access while the cache is null, so it picks up a
    /// LevelInfo that runs Awake after this manager.
    /// </summary>
    public LevelInfo levelInfo
    {
        get
        {
            if (_levelInfo == null)
            {
                _levelInfo = LevelInfo.instance;
            }
            return _levelInfo;
        }
    }

    public virtual void InitUIPanel()
    {

    }
    public virtual void InitLevelAttData()
    {
    }

    public virtual void StartLevel()
    {
    }

    public virtual bool StartLevelOver()
    {
        return true;
    }

    public virtual void LoadSoundFile()
    {
    }

	protected virtual void OnBuildingFunctionCall(EmBuildingName buldingName, int functionID)
	{

	}

    /// <summary>
    /// Only a press with isPress true stores the object; a release leaves it, so a click after
    /// release still uses the last pressed building.
    /// </summary>
    public void OnBuildingPress(IrregularObject obj, bool isPress)
    {
        if (isPress)
        {
            currentPressSceneObj = obj;
        }
    }
    /// <summary>
    /// Clears the stored building after the call, so each press triggers the hook at most once; a
    /// click with no stored press does nothing.
    /// </summary>
    public void OnBuildingClick()
    {
        if (currentPressSceneObj != null)
        {
			OnBuildingFunctionCall(currentPressSceneObj.buldingName, currentPressSceneObj.functionID);
            currentPressSceneObj = null;
        }
    }

    public virtual void Release(bool half = false)
    {

    }

    public virtual void InitializeLevel()
    {

    }

    public virtual void GetMainFilesToBeDownload()
    {

    }
    public virtual void PreLoadMonsters()
    {

    }

    public virtual bool PreLoadInHeros(bool force)
    {
        return true;
    }
    public virtual void PreLoadNewGuideHeros()
    {
    }
    public ActorAIBase GetEnemyById(int id)
    {
        foreach (ActorAIBase enemy in monsterList)
        {
            if (enemy.actorInfo.myId == id)
            {
                return enemy;
            }
        }
        return null;
    }

    public ActorAIBase GetHeroById(int id)
    {
        foreach (ActorAIBase hero in heroList)
        {
            if (hero.actorInfo.myId == id)
            {
                return hero;
            }
        }
        return null;
    }

    protected ActorAIBase GetHeroFromPreload(int heroID, bool remove = false)
    {
        foreach (ActorAIBase ac in preloadList)
        {
            if (ac.actorInfo.myId == heroID)
            {
                if (remove)
                {
                    // Removing while inside foreach is fine here only because the method returns
                    // right away and the loop does not continue.
                    preloadList.Remove(ac);
                }

                return ac;
            }
        }

        return null;
    }

    protected ActorAIBase GetHeroFromPreloadByHeroKey(long heroKey, bool remove = false)
    {
        // A key of -1 means no hero, so null is returned without searching.
        if (heroKey == -1)
        {
            return null;
        }
        foreach (ActorAIBase hero in preloadList)
        {
            if (hero.actorInfo.myKey == heroKey)
            {
                if (remove)
                {
                    preloadList.Remove(hero);
                }
                return hero;
            }
        }

        return null;
    }

    /// <summary>
    /// Unlike GetHeroFromPreloadByHeroKey, this never removes the hero and does not treat -1
    /// specially.
    /// </summary>
    public ActorAIBase GetHeroActorInPreloadListByHeroKey(long heroKey)
    {
        foreach (ActorAIBase hero in preloadList)
        {
            if (hero.actorInfo.myKey == heroKey)
            {
                return hero;
            }
        }

        return null;
    }

    /// <summary>
    /// 移动出场列表，如果是使用到的人物，调用该函数
    /// </summary>
    /// <param name="heroAI"></param>
    protected void MoveHeroToPreload(ActorAIBase heroAI)
    {
        heroAI.Clear();
        heroAI.gameObject.SetActive(false);
        heroAI.transform.parent = transform;

        // The Contains check keeps each actor in the list at most once when the same hero is
        // parked again.
        if (!preloadList.Contains(heroAI))
        {
            preloadList.Add(heroAI);
        }
    }
	protected void UnloadPreloadHeroRes()
	{
        foreach (ActorAIBase ac in preloadList)
		{
			if (ac != null)
			{
				ac.Release(false);
				Destroy (ac.gameObject);
			}
		}
        // After this, later lookups in preloadList find none of the destroyed heroes.
        preloadList.Clear();
	}
}

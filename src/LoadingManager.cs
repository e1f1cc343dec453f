using System.Collections;
using UnityEngine;

/// <summary>
/// Switches the game from one scene state to the next. Main sets the new state and then calls
/// StartLoad (another scene: the scene bundle is loaded), FastLoad (a state on the scene already
/// loaded, e.g. the city's arena) or FastSwitch (login and city, which share the "City" scene).
/// Each creates the level manager of the new state and drops the old one (DestroyLevelManager keeps
/// a manager the two states share) before a new scene's bundle loads, then lists its marks, has
/// the manager set up the level and load its files, monsters and line-up heroes, starts the level,
/// waits until it reports StartLevelOver, then opens the panel Main.SetChangeScenePanel left
/// pending. Only one load runs at a time: a second call while loading is refused.
/// </summary>
public class LoadingManager : MonoBehaviour
{
    /// <summary>
    /// Step the running load has reached; reported when the game is paused or quit during a load.
    /// </summary>
    public static int loadingStep = 0;

    private static bool isLoading = false;
    private static LoadingManager instance;

    public static LoadingManager GetInstance()
    {
        if (instance == null)
        {
            GameObject host = Main.GetInstance() != null ? Main.GetInstance().gameObject : new GameObject("LoadingManager");
            instance = host.GetComponent<LoadingManager>();
            if (instance == null)
            {
                instance = host.AddComponent<LoadingManager>();
            }
        }
        return instance;
    }

    public static bool IsLoading()
    {
        return isLoading;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
            isLoading = false;
        }
    }

    public void StartLoad(string sceneName)
    {
        if (!BeginLoad())
        {
            return;
        }
        StartCoroutine(Load(sceneName));
    }

    public void FastLoad()
    {
        if (!BeginLoad())
        {
            return;
        }
        StartCoroutine(Load(null));
    }

    public void FastSwitch()
    {
        FastLoad();
    }

    private bool BeginLoad()
    {
        if (isLoading)
        {
            Debug.LogWarning("LoadingManager: a load is running, the new one is refused");
            return false;
        }
        isLoading = true;
        loadingStep = 0;
        return true;
    }

    /// <summary>
    /// Only a load of another scene (sceneName set) shows its progress.
    /// </summary>
    private IEnumerator Load(string sceneName)
    {
        bool showProgress = sceneName != null;
        Main.ChangeFPS(true);
        Main main = Main.GetInstance();

        loadingStep = 1;
        // The new state's manager is made before the scene loads: a caller of StartLoad may use it
        // at once (Main.StartPvpBattleScene has LevelManagerPVP show its start screen).
        if (main != null && main.levelManagerGo != null)
        {
            main.CreateLevelManager();
            main.DestroyLevelManager();
        }

        if (sceneName != null)
        {
            loadingStep = 2;
            UILoadingPanel.UpdateLoadingPercent(0, 40);
            AssetBundleLoader.ClearScene();
            if (AssetBundleLoader.GetInstance() != null)
            {
                yield return AssetBundleLoader.GetInstance().StartCoroutine(AssetBundleLoader.GetInstance().LoadScene(sceneName, null));
            }
            Resources.UnloadUnusedAssets();
        }

        loadingStep = 3;
        if (showProgress)
        {
            UILoadingPanel.UpdateLoadingPercent(40, 80);
        }
        LevelManagerBase level = Main.GetLevelManager();
        if (level != null)
        {
            // A newly loaded scene's marks are listed first: the managers take their towers, end
            // points and npcs from the lists, then load their files and the marks' bundles.
            LevelInfo levelInfo = sceneName != null ? LevelInfo.GetInstance() : null;
            if (levelInfo != null)
            {
                levelInfo.InitMark();
            }
            level.InitializeLevel();
            level.InitLevelAttData();
            level.GetMainFilesToBeDownload();
            if (levelInfo != null)
            {
                levelInfo.BeginLoadMarkAssets();
            }
            level.PreLoadMonsters();
            // The line-up's heroes, with force as a restart loads them; a PvP level loads one hero
            // of each side a call, so the loader calls until it reports done.
            while (!level.PreLoadInHeros(true))
            {
                yield return null;
            }
            level.LoadSoundFile();
            level.StartLevel();

            loadingStep = 4;
            while (!level.StartLevelOver())
            {
                yield return null;
            }
        }

        loadingStep = 5;
        if (showProgress)
        {
            UILoadingPanel.UpdateLoadingPercent(80, 100);
        }
        isLoading = false;
        UILoadingPanel.Hide();
        Main.ChangeFPS(false);
        Main.OpenChangeScenePanel();
    }
}

using UnityEngine;

/// <summary>
/// Panel manager of the current scene's UI root. Scene changes release its panels
/// (LevelManager*.InitUIPanel calls Release).
/// </summary>
public class UIPanelManagerLocal : UIPanelManagerBase
{
    private static UIPanelManagerLocal _instance;

    public static UIPanelManagerLocal instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("UIPanelManagerLocal").AddComponent<UIPanelManagerLocal>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// Releases and destroys every panel of the scene's UI root.
    /// </summary>
    public static void Release()
    {
        if (_instance != null)
        {
            _instance.ReleaseAll();
        }
    }
}

using UnityEngine;

/// <summary>
/// Panel manager of the UI root kept across scenes (splash, notices, tips, guide). Its panels sit
/// above the scene's panels. It also shows the waiting "flower" while a request that asked for it
/// is in flight, and the touch effect.
/// </summary>
public class UIPanelManagerGlobal : UIPanelManagerBase
{
    private static UIPanelManagerGlobal _instance;

    public static UIPanelManagerGlobal instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("UIPanelManagerGlobal").AddComponent<UIPanelManagerGlobal>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// True while the waiting flower is shown.
    /// </summary>
    public static bool isFlower = false;

    private static bool clickEffectStopped = false;

    /// <summary>
    /// The waiting flower and the touch effect of this root (set on the root's prefab).
    /// </summary>
    public GameObject flower;
    public GameObject clickEffect;
    public Transform systemBroadCastRoot;

    protected override int BaseLayer
    {
        get { return 50; }
    }

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        if (_instance == this)
        {
            DontDestroyOnLoad(gameObject);
        }
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    void Update()
    {
        if (clickEffect != null && !clickEffectStopped && Input.GetMouseButtonDown(0))
        {
            Camera cam = GetUICamera();
            if (cam != null)
            {
                Vector3 pos = cam.ScreenToWorldPoint(Input.mousePosition);
                pos.z = clickEffect.transform.position.z;
                clickEffect.transform.position = pos;
            }
            clickEffect.SetActive(false);
            clickEffect.SetActive(true);
        }
    }

    public static void ShowFlower()
    {
        isFlower = true;
        if (instance.flower != null)
        {
            instance.flower.SetActive(true);
        }
    }

    public static void HideFlower()
    {
        isFlower = false;
        if (_instance != null && _instance.flower != null)
        {
            _instance.flower.SetActive(false);
        }
    }

    public static void StopClickEffect()
    {
        clickEffectStopped = true;
        ClearClickEffect();
    }

    public static void ResumeClickEffect()
    {
        clickEffectStopped = false;
    }

    public static void ClearClickEffect()
    {
        if (_instance != null && _instance.clickEffect != null)
        {
            _instance.clickEffect.SetActive(false);
        }
    }

    public Transform GetSystemBroadCastRoot()
    {
        return systemBroadCastRoot != null ? systemBroadCastRoot : transform;
    }

    /// <summary>
    /// Releases and destroys every global panel and hides the flower.
    /// </summary>
    public static void Release()
    {
        HideFlower();
        if (_instance != null)
        {
            _instance.ReleaseAll();
        }
    }
}

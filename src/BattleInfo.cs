using UnityEngine;

/// <summary>
/// The battle's top bar: the end point's life (heart of maxHeart), the heroes' resource and the
/// wave reached. The battle code tells it to refresh a value when it changes; killed monsters'
/// reward flies to the resource label as a ball, the resource counting when it arrives.
/// </summary>
public class BattleInfo : MonoBehaviour
{
    public static BattleInfo instance;

    public UILabel labelHp;
    public UILabel labelRes;
    // The resource label's group; UIBattlePanel shows or hides it by wave.
    public Transform goldTransObj;
    public UILabel labelWave;
    public FlyBallManager flyBallManager;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public static void Init()
    {
        if (instance != null && instance.flyBallManager != null && instance.labelRes != null)
        {
            instance.flyBallManager.Init(null, instance.labelRes);
        }
        RefreshHp();
        RefreshRes();
        RefreshWave();
    }

    public static void RefreshHp()
    {
        if (instance != null && instance.labelHp != null)
        {
            instance.labelHp.text = string.Format("{0}/{1}", (int)EndPointAI.heart, (int)EndPointAI.maxHeart);
        }
    }

    public static void RefreshRes()
    {
        if (instance != null && instance.labelRes != null)
        {
            instance.labelRes.text = ((int)LevelManagerBattle.heroRes).ToString();
        }
    }

    public static void RefreshWave()
    {
        if (instance != null && instance.labelWave != null && LevelManagerBattle.instance != null)
        {
            instance.labelWave.text = LevelManagerBattle.instance.waveSpawn.GetWaveInfo();
        }
    }

    /// <summary>
    /// A monster's kill reward flies from its place in the scene to the resource label.
    /// </summary>
    public void ShowMoneyBall(Vector3 pos, int value)
    {
        if (flyBallManager != null)
        {
            flyBallManager.ShowFlyBall(pos, value);
        }
    }
}

/*
 * Keeps three ghost-fire on/off states in a static array, so they outlive this component, and
 * applies them to ghostFireArray whenever the object is enabled. PlayGhostFireByLevelIndex changes
 * one state and, if an instance exists, the matching object at once.
 */
using UnityEngine;

public class InfiniteTowerBossStagesMark : MonoBehaviour
{
    public static InfiniteTowerBossStagesMark instance;
    public GameObject[] ghostFireArray;
    static bool[] ghostFireStatus = new bool[3];

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        for (int i = 0; i < ghostFireArray.Length; i++)
        {
            ghostFireArray[i].SetActive(ghostFireStatus[i]);
        }
    }

    void OnDestroy()
    {
        instance = null;
    }

    public static void PlayGhostFireByLevelIndex(int i, bool play)
    {
        // i must be 0 to 2. The state is stored before the instance check, so an instance enabled
        // later still picks it up.
        ghostFireStatus[i] = play;
        if(instance == null)
        {
            return;
        }
        if (instance.ghostFireArray.Length != 3)
        {
            Debug.LogError("the number of ghost fire is not 3");
            return;
        }
        instance.ghostFireArray[i].SetActive(play);
    }
}

using UnityEngine;

/// <summary>
/// Glint on the border of a city building whose function has just opened: Play moves the effect
/// onto the building that holds the function and shows it for showTime seconds.
/// </summary>
public class IrregularObjectBorderGlint : MonoBehaviour
{
    /// <summary>
    /// 闪光特效
    /// </summary>
    public GameObject glintEffect;

    /// <summary>
    /// 显示时长
    /// </summary>
    public float showTime = 1f;

    private float timer;

    void Update()
    {
        if (timer <= 0f)
        {
            return;
        }

        timer -= Time.deltaTime;
        if (timer <= 0f && glintEffect != null)
        {
            glintEffect.SetActive(false);
        }
    }

    /// <summary>
    /// False when the current level has no building for functionID; nothing is shown then.
    /// </summary>
    public bool Play(int functionID)
    {
        if (LevelInfo.instance == null || glintEffect == null)
        {
            return false;
        }

        IrregularObject building = LevelInfo.instance.GetBuildingByFunctionID(functionID);
        if (building == null)
        {
            return false;
        }

        glintEffect.transform.position = building.transform.position;
        glintEffect.SetActive(true);
        timer = showTime;
        return true;
    }
}

/*
 * Shows mana as a shader water level and a cur/max label, and sends mana balls that add to the
 * battle's mana when they arrive.
 */
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// 血条控制
/// </summary>
public class EnergySliderCtrl : MonoBehaviour
{
    public const int WARNING_MANA = 20;

    public FlyBallManager flyBallManager;
    public UILabel slederText;
	public MeshRenderer waterRenderer;
    /// <summary>
    /// flyBallManager is set up on the first ball, with OnFlyBallHit as its hit callback.
    /// </summary>
    private bool inited = false;

    public void Clear()
    {
        flyBallManager.Clear();
    }
    public void ShowManaBall(Vector3 posFrom, int value)
    {
        if (!inited)
        {
            inited = true;
            flyBallManager.Init(OnFlyBallHit, slederText);
        }
        flyBallManager.ShowFlyBall(posFrom, value);
    }

    /// <summary>
    /// Accepts a FlyBallCtrl, using its stored value, or a plain int; anything else is ignored.
    /// </summary>
    public void OnFlyBallHit(object ctrl)
    {
        if (ctrl is FlyBallCtrl)
        {
            LevelManagerBattle.ChangeMana((ctrl as FlyBallCtrl).storeValue);
        }
        else if (ctrl is int)
        {
            LevelManagerBattle.ChangeMana((int)ctrl);
        }
    }

    public void SetSlider(float max, float cur)
    {
		if (waterRenderer != null) {
			// The level is the ratio cur / max, so 30 of 120 gives 0.25.
			waterRenderer.material.SetFloat("_WaterLevel", cur / max);
		}
        if (slederText != null)
        {
            slederText.text = string.Format("{0}/{1}", cur, max);
        }
    }

    //设置滑动条长度
    public void InitSliderLenth(int num)
    {
    }
}

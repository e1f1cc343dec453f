/*
 * Shows one refining attribute row: its localized name, the current value over a level-adjusted
 * cap, the pending change with arrows and colour, a fill level and optional effects. SetData fills
 * all of this and stores the change, which PlayRefineSuccessEffect checks later.
 * PlaySuccessAnimation plays the flying change label that SetData prepared.
 */
using UnityEngine;

public class ItemEquipRefiningAtt : MonoBehaviour
{
    public UILabel lblAtt;
    public UILabel lblValue;
    public UILabel lblAddValue;
    public WaterSphere energyCtrl;
	public UIParticleEffect fullEffect;
    public UILabel flyLblValue;
    public MoveToTargetAnimation moveAni;
    public GameObject upArrow;
    public GameObject downArrow;
    public UIParticleEffect refineOKEffect;

    private int addvalue = 0;

    /// <summary>
    /// 设置数据.
    /// </summary>
    /// <returns><c>true</c>, if data was set, <c>false</c> otherwise.</returns>
    /// <param name="valueType">Value type.</param>
    /// <param name="curValue">Current value.</param>
    /// <param name="maxValue">Max value.</param>
    /// <param name="addValue">Add value.</param>
    /// <param name="noRefineAtt">If set to <c>true</c> no refine att.</param>
	public bool SetData(int valueType, int curValue, int maxValue, int addValue,int lev ,bool noRefineAtt = false)
    {
		addvalue = addValue;
        gameObject.SetActive(true);
        lblAtt.text = StormLocalization.Get("EquipRefineType" + valueType) + ":";

		SuccinctslimitTemplateVO sslv = SuccinctslimitTemplateVODataCenter.GetTemplateVO(lev,false);

		if(sslv!=null)
		{
			// The cap is raised by the level's stage-limit percentage and then truncated. For
			// example, if GetPercent returns 0.25, a cap of 99 gives 123.75, shown as 123.
			float value = maxValue*(1+StaticDataCenter.GetPercent(sslv.succinctStagelimit));
			maxValue = (int)value;
		}

        lblValue.text = string.Format("{0}/{1}", curValue, maxValue);
		if (curValue >= maxValue && fullEffect != null/*为解决更改字符导致引擎刷新等级闪了一下的BUG bug 2823*/)
        {
			fullEffect.Play ();
        }
        // The full effect plays at or above the cap, but MAX and the returned true need exact
        // equality; a value above the cap shows the change instead.
        if (curValue == maxValue)
        {
            lblAddValue.text = "MAX";
            lblAddValue.color = Color.green;
            upArrow.SetActive(false);
            downArrow.SetActive(false);
        }
        else
        {
            lblAddValue.text = (addValue >= 0 ? "+" : string.Empty) + addValue;
            lblAddValue.color = addValue == 0 ? Color.white : addValue > 0 ? Color.green : Color.red;
            if (addValue > 0)
            {
                upArrow.SetActive(true);
            }
            else
            {
                upArrow.SetActive(false);
            }
            if (addValue < 0)
            {
                downArrow.SetActive(true);
            }
            else
            {
                downArrow.SetActive(false);
            }
        }

        if (!noRefineAtt)
        {
            // Left empty for a zero change, which also keeps PlaySuccessAnimation from playing.
            // Otherwise it reads, for example, +5↑ in green or -3↓ in red.
            flyLblValue.text = addValue == 0 ? string.Empty : (addValue > 0 ? "+" : string.Empty) + addValue + (addValue > 0 ? "↑" : addValue < 0 ? "↓" : string.Empty);
            flyLblValue.color = addValue == 0 ? Color.white : addValue > 0 ? Color.green : Color.red;
        }
        ChangeSlider(maxValue, curValue);

        return curValue == maxValue;
    }
    /// <summary>
    /// Changes the slider.
    /// </summary>
    /// <param name="maxMana">Max mana.</param>
    /// <param name="curMana">Current mana.</param>
    public void ChangeSlider(int maxMana, int curMana)
    {
        // A zero cap is skipped so there is no division by it; otherwise 30 of 120 sets a level of
        // 0.25.
        if (maxMana > 0 && energyCtrl != null)
        {
            energyCtrl.SetWaterLevel((float)curMana / maxMana);
        }

    }
    public void PlaySuccessAnimation()
    {
        moveAni.gameObject.SetActive(true);
        if (!string.IsNullOrEmpty(flyLblValue.text))
        {
            moveAni.Play(null);
        }
    }

    public void PlayRefineSuccessEffect()
    {
        if(addvalue!=0)
        refineOKEffect.Play();
    }

}

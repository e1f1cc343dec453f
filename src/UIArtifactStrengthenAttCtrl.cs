/*
 * Animates one five-element strengthen slot: a water-sphere gauge fills from the old experience to
 * the new, alongside a level number and an "exp/need" label. SetData stores the old and new
 * experience and level, and starts the animation when either grew. Update drives the animation
 * over animfreq seconds per phase. When it ends, ResetArtifactAnimInfo shows the gain tip, plays
 * effects and asks UIArtifactStrongerPanel to move to the next element, so elements animate one
 * after another.
 */
using UnityEngine;

public class UIArtifactStrengthenAttCtrl : MonoBehaviour
{
    public float animfreq = 0.5f;
    public UILabel lblCurValue;

    public UILabel lblElementLevel;
    public WaterSphere energyCtrl;
    public UIParticleEffect fullEffect;
    public UILabel flyLblValue;
    public MoveToTargetAnimation moveAni;
    
    public UIParticleEffect refineOKEffect;
    public GameObject prefabSuccessTips;
    public Transform successMoveTarget;
    
    public UIArtifactAttributeChangingAnimation attAnim;

    /// <summary>
    /// Set by SetData only when there is a gain; Update does nothing while it is false.
    /// </summary>
    public bool isPlayWater = false;
    private int oldLv = 0;
    private int newLv = 0;

    private int oldValue = 0;
    private int newValue = 0;
    private int maxValue = 0;
    private int fiveType;

    private float firstTimer = 0f;
    private float secondTimer = 0f;

    private ArtifactFiveLevelTemplateVO oldFiveVO;
    private ArtifactFiveLevelTemplateVO newFiveVO;

    private void Update()
    {
        if (isPlayWater)
        {
            firstTimer += Main.standardDeltaTime;
            // Same level uses one phase, lerping from old to new. With animfreq 0.5, old 20, new
            // 80 and max 100, at 0.25 s the fill is 20 + 60 × 0.5 = 50, a water level of 0.5.
            if (oldLv == newLv && oldValue < newValue)
            {
                float tempValue = firstTimer < animfreq ? firstTimer / animfreq : 1f;
                ChangeSlider(oldValue + (newValue - oldValue) * tempValue, maxValue);
                // The test is strictly greater, so the frame where the timer reaches animfreq
                // still draws the full fill before the finish steps run.
                if (firstTimer > animfreq)
                {
                    AnimEndSetTextInfo();
                    ResetAnimValue();
                    ResetArtifactAnimInfo();
                }
            }
            else
            {
                // The level rose: phase one fills from old to the old level's max, and phase two
                // switches max to the new level's needExp and fills from 0 to newValue. Only one
                // fill-to-max is shown, even when several levels were gained.
                float tempValue = firstTimer < animfreq ? firstTimer / animfreq : 1f;
                if (tempValue < 1f)
                {
                    ChangeSlider(oldValue + (maxValue - oldValue) * tempValue, maxValue);
                }
                else
                {
                    // Looked up on every frame of phase two; if no template exists, the previous
                    // max is kept.
                    ArtifactFiveLevelTemplateVO tempVO = ArtifactDataCenter.GetFiveLevelVO(newLv, fiveType);
                    if (tempVO != null)
                    {
                        maxValue = tempVO.needExp;                     
                    }
                    secondTimer += Main.standardDeltaTime;
                    tempValue = secondTimer < animfreq ? secondTimer / animfreq : 1f;     
                    ChangeSlider(newValue * tempValue, maxValue);
                    if (secondTimer > animfreq)
                    {
                        AnimEndSetTextInfo();
                        ResetAnimValue();
                        ResetArtifactAnimInfo();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs in this order: the gain tip and fly label, the level-up effect only when the level
    /// changed, then the attribute number animation and the hand-off that starts the panel's next
    /// element.
    /// </summary>
    private void ResetArtifactAnimInfo()
    {
        PlaySuccessAnimation();
        SetStrengthenCtriInfo();
        if (oldLv != newLv)
        {
            PlayRefineSuccessEffect();
        }
        if (UIArtifactStrongerPanel.Instance != null)
        {
            if (oldFiveVO != null && newFiveVO != null)
            {
                // Plays from the old level's attribute value, adding the difference to the new
                // level's value.
                attAnim.Play(oldFiveVO.attributeValue, newFiveVO.attributeValue - oldFiveVO.attributeValue, null);    
            }
            UIArtifactStrongerPanel.Instance.ChangeToNextStrengthen();
        }
    }

    /// <summary>
    /// 强化成功提示
    /// </summary>
    public void SetStrengthenCtriInfo()
    {
        string strTmp = string.Empty;
        // Picks one of two localized formats from this element's crit flag; both take the gain
        // from GetAddValue as {0}.
        if (ArtifactDataCenter.GetIsStrengthenCrit(fiveType))
        {
            strTmp = StormLocalization.Get("Artifact_StrengthenAddExp");
        }
        else
        {
            strTmp = StormLocalization.Get("Artifact_StrengthenCritAddExp");
        }
        string tempStr = string.Format(strTmp, GetAddValue());
        GameObject tempObj = Instantiate(prefabSuccessTips);
        tempObj.transform.parent = transform;
        tempObj.transform.localScale = Vector3.one;
        UIEquipEnhanceSuccessTips successTip = tempObj.GetComponent<UIEquipEnhanceSuccessTips>();
        successTip.ShowTips(tempStr, successMoveTarget);
    }

    /// <summary>
    /// Returns the experience gained. Across a level-up this is what was missing to the old max
    /// plus the new exp, so need 100, old 70 and new 30 give 30 + 30 = 60; otherwise it is new
    /// minus old. Only one level step is counted.
    /// </summary>
    private int GetAddValue()
    {
        int tempValue = 0;
        if (oldLv < newLv && oldFiveVO != null)
        {
            tempValue = (oldFiveVO.needExp - oldValue) + newValue;
        }
        else
        {
            tempValue = newValue - oldValue;
        }
        return tempValue;
    }

    /// <summary>
    /// 重置动画属性
    /// </summary>
    private void ResetAnimValue()
    {
        isPlayWater = false;
        firstTimer = 0;
        secondTimer = 0;
    }

    /// <summary>
    /// 动画完成数据刷新
    /// </summary>
    private void AnimEndSetTextInfo()
    {
        lblCurValue.text = string.Format("{0}/{1}", newValue, maxValue);
        lblElementLevel.text = string.Format("LV.{0}", newLv);
    }

    /// <summary>
    /// Loads a slot from old/new exp and level and shows the old state. It then either starts the
    /// animation (exp or level rose) or sets the gauge to the old fill. Returns whether the old exp
    /// equals the old level's need. The old level's needExp is read with no null test, so that
    /// template must exist.
    /// </summary>
    public bool SetData(int propType, int tempOldValue, int tempNewValue, int tempOldLv, int tempNewLv)
    {
        fiveType = propType;
        oldLv = tempOldLv;
        newLv = tempNewLv;
        oldValue = tempOldValue;
        newValue = tempNewValue;
        maxValue = ArtifactDataCenter.GetFiveLevelVO(tempOldLv, propType).needExp;
      
        lblCurValue.text = string.Format("{0}/{1}", tempOldValue, maxValue);
        lblElementLevel.text = string.Format("LV.{0}", oldLv);
        
        oldFiveVO = ArtifactDataCenter.GetFiveLevelVO(oldLv, fiveType);
        newFiveVO = ArtifactDataCenter.GetFiveLevelVO(newLv, fiveType);
        // If the new level's needExp is 0, the count label is hidden and the gauge is shown full.
        lblCurValue.gameObject.SetActive(newFiveVO.needExp != 0);
        if (newFiveVO.needExp == 0)
        {
            ChangeSlider(1f, 1f);
        }
        // An empty fly label later keeps PlaySuccessAnimation from playing the move.
        flyLblValue.text = tempNewValue == 0 ? string.Empty : GetAddValue().ToString();
        if (newValue > tempOldValue || tempOldLv < tempNewLv)
        {
            isPlayWater = true;
        }
        else
        {
            ChangeSlider(oldValue, maxValue);
        }
        return tempOldValue == maxValue;
    }

    private void ChangeSlider(float curMana, float maxMana)
    {
        // Skips a zero or negative max, so it never divides by it, and skips a missing gauge.
        if (maxMana > 0 && energyCtrl != null)
        {
            energyCtrl.SetWaterLevel(curMana / maxMana);
        }
    }

    public void PlaySuccessAnimation()
    {
        moveAni.gameObject.SetActive(true);
        if (!string.IsNullOrEmpty(flyLblValue.text))
        {
            // The mover object is always activated, but it moves only when a gain text was set.
            moveAni.Play(null); 
        }
    }

    public void PlayRefineSuccessEffect()
    {
        if (newValue != 0)
        {
            refineOKEffect.Play();
        }
    }
}

/*
 * HP bar for PvP built on HpSliderBase, with an optional number label and a half-transparent
 * shadow sprite. InitHp and InitHpByPercent fill the bar and hide the shadow, while SetHp shows
 * it.
 */
using UnityEngine;

public class PvPHpSlider : HpSliderBase
{
    public UILabel hpNumber;   // 血量数值

    // 初始化
    public override void Init()
    {
        base.Init();
        sprProgressShadow.alpha = 0.5f;
    }

    // 初始化血量
    public void InitHp(long maxHp)
    {
        if ( maxHp <= 0 )
        {
            Debug.LogError("InitHp: maxHp=" + maxHp);
            // A non-positive max is logged and 1000 is shown on the label; the bar is set full
            // either way.
            maxHp = 1000;
        }
        if (hpNumber != null)
            hpNumber.text = MUtils.FormatNumber(maxHp);
        SetPercent(1.0f);
        
        HideShadow();
    }
    // 设置血量
    public void SetHp(long maxHp, long curHp)
    {
        if ( curHp < 0 )
            curHp = 0;
        if ( curHp > maxHp )
            curHp = maxHp;
        if (hpNumber != null)
            hpNumber.text = MUtils.FormatNumber(curHp);
        // curHp is clamped to 0..maxHp first; 500 of 2000 gives 0.25.
        SetPercent(curHp / (float)maxHp);
        ShowShadow();
    }

    //PVE
    public void InitHpByPercent()
    {
        float maxHp = 1;
        if (hpNumber != null)
        {
            anniversaryBossTemplateVO anniversaryBossVO = HitPlannnerDataCenter.GetCurPlannnerVO();
            if (anniversaryBossVO != null )
            {
                // The boss HP here is a fraction: 0.456 shows "45%" and sets the bar to 0.456.
                // With no label or no current template the bar stays full at 1.
                maxHp =HitPlannnerDataCenter.GetCurBossHp(anniversaryBossVO.stage);
                hpNumber.text = string.Format("{0}%", Mathf.FloorToInt(maxHp * 100));
            }
        }
        SetPercent(maxHp);
        HideShadow();
    }
}

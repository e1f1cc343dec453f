/*
 * Plays an awakening reveal: it shows the hero before awakening, then swaps in the awakened hero's
 * model, name and stars and shows the confirm button. _OnOpen builds both HeroData objects from
 * the server beans in obj[0] and obj[1]. The timing runs as a chain: the model display callback
 * RecruitCallBack schedules PlayAwakeEffect, and that schedules SetAwakeHeroData. _OnClose cancels
 * both pending invokes, so neither can fire after the panel is closed, and it releases the
 * displayed models.
 */
using UnityEngine;

public class UIAwakeModelShowPanel : UIPanelCtrlBase
{
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // obj[0] is the bean before awakening and obj[1] the awakened one; each gets its template
        // from the bean's heroId.
        if (obj.Length > 1)
        {
            this.baseHeroData = new HeroData();
            this.baseHeroData.heroServerData = (obj[0] as HeroAttributeBean);
            this.baseHeroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO((int)this.baseHeroData.heroServerData.heroId, true);
            this.awakeHeroData = new HeroData();
            this.awakeHeroData.heroServerData = (obj[1] as HeroAttributeBean);
            this.awakeHeroData.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO((int)this.awakeHeroData.heroServerData.heroId, true);
        }
        else
        {
            UnityEngine.Debug.LogError("obj'length is wrong!");
        }
        // The confirm button stays hidden until SetAwakeHeroData runs.
        this.confirmBtn.gameObject.SetActive(false);
        DisplayModelManager.ShowModel(-1, false, EmModelDisplayType.RecruitModelDisplayInfo, null, false, 0, true);
        this.SetBaseData();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        base.CancelInvoke("PlayAwakeEffect");
        base.CancelInvoke("SetAwakeHeroData");
        DisplayModelManager.Release();
    }

    private void SetBaseData()
    {
        this.heroName.text = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(this.baseHeroData.heroTmpl.nameType);
        this.heroStar.SetStar(this.baseHeroData.heroTmpl.star);
        DisplayModelManager.ShowModel(this.baseHeroData.heroTmpl.model, true, EmModelDisplayType.RecruitModelDisplayInfo, new CheckModelAnimTime(this.RecruitCallBack), false, 0, true);
    }

    private void RecruitCallBack(float time)
    {
        // The effect is scheduled one second before the reported animation time ends. For a
        // 3-second animation, it starts at 2 seconds.
        base.Invoke("PlayAwakeEffect", time - 1f);
    }

    private void PlayAwakeEffect()
    {
        base.Invoke("SetAwakeHeroData", this.awakeEffectPlayDuration);
    }

    private void SetAwakeHeroData()
    {
        this.confirmBtn.gameObject.SetActive(true);
        this.heroName.text = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(this.awakeHeroData.heroTmpl.nameType);
        this.heroStar.SetStar(this.awakeHeroData.heroTmpl.star);
        DisplayModelManager.ShowModel(this.awakeHeroData.heroTmpl.model, true, EmModelDisplayType.RecruitModelDisplayInfo, null, false, 0, true);
        DisplayModelManager.instance.recruitEffect.Play();
    }

    public UILabel heroName;

    public UIParticleEffect awakeEffect;

    public HeroStarQualityCtrl heroStar;

    public GameObject confirmBtn;

    /// <summary>
    /// Seconds between PlayAwakeEffect and the swap to the awakened hero.
    /// </summary>
    public float awakeEffectPlayDuration = 1f;

    private HeroData baseHeroData;

    private HeroData awakeHeroData;
}

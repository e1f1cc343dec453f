/*
 * Shows a newly composed hero in stages: a card effect, then the hero card and model fading in,
 * then the info panel and buttons. _OnOpen hides every stage through Init and records the starting
 * local positions, and the caller then starts the sequence with ShowHero. When the effect
 * finishes, ShowRareHeroCard shows the card and schedules ShowHeroInfo after 1299 ms. _OnClose
 * puts the positions back, releases the models and runs the stored close callback once.
 */
using UnityEngine;

public class UIHeroComposePanel : UIPanelCtrlBase
{
    protected override void _OnOpen(params object[] obj)
    {
        // The base gets an empty array rather than obj, since this panel reads no open arguments.
        base._OnOpen(new object[0]);
        DisplayModelManager.ShowModel(-1, true, EmModelDisplayType.RecruitModelDisplayInfo, null, false, 0, true);
        this.heroPerPos = this.heroGo.transform.localPosition;
        this.effectPerPos = this.getCardEffect.transform.localPosition;
        this.heroNameObj.SetActive(false);
        this.Init();
        UIMoneyPanel.HideMoney();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        this.heroGo.transform.localPosition = this.heroPerPos;
        this.getCardEffect.gameObject.transform.localPosition = this.effectPerPos;
        DisplayModelManager.Release();
        // The callback is cleared after it runs, so a later close does not run it again unless
        // ShowHero supplies a new one.
        if (this.OnCloseEvent != null)
        {
            this.OnCloseEvent();
            this.OnCloseEvent = null;
        }
    }

    private void Init()
    {
        this.heroPerPos = this.heroGo.transform.localPosition;
        this.effectPerPos = this.getCardEffect.transform.localPosition;
        this.heroGo.SetActive(false);
        this.funcGo.SetActive(false);
        this.getCardEffect.Stop(false);
        this.getCardEffect.gameObject.SetActive(false);
        this.resultHeroInfo.gameObject.SetActive(false);
    }

    public void ShowHero(HeroData heroData, VoidDelegate eventDel = null)
    {
        // A null eventDel keeps any callback already stored rather than clearing it.
        if (eventDel != null)
        {
            this.OnCloseEvent = eventDel;
        }
        this.ShowRareHero(heroData);
    }

    private void ShowRareHero(HeroData heroData)
    {
        TDDebug.LogUI("ShowRareHero " + Time.time);
        this.getCardEffect.gameObject.SetActive(true);
        // curShowHero is assigned after Play returns, and ShowRareHeroCard reads it when the
        // effect calls back.
        this.getCardEffect.Play(0.2f, new CommonDefine.voidfunc(this.ShowRareHeroCard));
        this.curShowHero = heroData;
    }

    private void ShowRareHeroCard()
    {
        // After 1299 ms MoveHeroLeft runs, and it only calls ShowHeroInfo.
        TimerSchedule.GetInstance().AddSchedule("UIHeroComposePanel_ShowRareHeroCard_MoveHeroLeft", new TimerSchedule.TimerDelegate(this.MoveHeroLeft), 1299L, false);
        this.heroGo.SetActive(true);
        // The card starts fully transparent and fades to opaque over 0.2 seconds.
        this.heroGo.GetComponent<UIPanel>().alpha = 0f;
        TweenAlpha.Begin(this.heroGo, 0.2f, 1f, 0f);
        UIRecruitShowHero showHero = this.heroGo.GetComponent<UIRecruitShowHero>();
        showHero.SetData(this.curShowHero, false);
        // Unlike the other ShowModel calls, this one passes the hero's star value.
        DisplayModelManager.ShowModel(this.curShowHero.heroTmpl.model, true, EmModelDisplayType.RecruitModelDisplayInfo, null, false, this.curShowHero.heroTmpl.star, true);
    }

    private void MoveHeroLeft()
    {
        this.ShowHeroInfo();
    }

    private void ShowHeroInfo()
    {
        // Guards against the scheduled timer firing when no hero has been set.
        if (this.curShowHero == null)
        {
            return;
        }
        this.heroNameObj.SetActive(true);
        this.resultHeroInfo.gameObject.SetActive(true);
        this.resultHeroInfo.SetInfo(this.curShowHero.heroTmpl.heroID);
        this.funcGo.SetActive(true);
    }

    public void OnClickArrtBtn()
    {
        // Opens the global attribute panel with the mode value 2 and the hero on show.
        UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel", new object[]
        {
            2,
            this.curShowHero
        });
    }

    public void OnClickOk()
    {
        UIPanelManagerLocal.instance.ClosePanel("City/HeroComposeUIPanel", false);
    }

    public UIParticleEffect getCardEffect;

    public UIParticleEffect rarePartcleGo;

    public GameObject heroGo;

    public UIRecruitResultHeroInfo resultHeroInfo;

    public GameObject heroNameObj;

    public GameObject funcGo;

    private const float GetCardEffectTime = 1.5f;

    private const float ShowCardTime = 0.2f;

    /// <summary>
    /// Local positions captured on open, so _OnClose can move the hero card and the effect back.
    /// </summary>
    private Vector3 heroPerPos;

    private Vector3 effectPerPos;

    /// <summary>
    /// The callback supplied through ShowHero. It is run and cleared in _OnClose.
    /// </summary>
    private VoidDelegate OnCloseEvent;

    private HeroData curShowHero;
}

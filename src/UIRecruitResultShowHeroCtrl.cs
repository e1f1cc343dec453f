/*
 * Plays the reveal of one recruited hero. Show resets the skip state, brings up the hero model and
 * plays its born sound, then schedules the info widget after showHeroInfoTime. A timer then calls
 * the end callback, counted from the duration that the display manager reports through
 * RecruitCallBack. Update unlocks click-to-skip after minClickGap seconds, and OnClick then calls
 * the end callback at once. Hide stops effects, cancels pending timers and releases the model.
 */
using UnityEngine;

public class UIRecruitResultShowHeroCtrl : MonoBehaviour
{

    public UIRecruitResultHeroInfo resultHeroInfo;
    public UILabel fragmentTipLable;
    public UIParticleEffect normalEffect;
    public UIParticleEffect rareEffect;
    public GameObject activityObj;
    public AwardCtrl activityAward;
    public UILabel activityTip;
    public UILabel clickToSkipTip;


    public float showHeroInfoTime = 1.0f;

    RecruitHeroInfo recruitInfo;

    VoidDelegate playEndCallback;

    private const float minClickGap = 1.0f;   //最小的效果跳过时间间隔
    private float clickGapTimer = 0.0f;       //效果播放时间
    private bool canSkip = false;               //可以点击跳过

    public void Show(RecruitHeroInfo info, VoidDelegate endCallback)
    {
        clickToSkipTip.alpha = 0;
        clickToSkipTip.gameObject.SetActive(false);
        clickGapTimer = 0.0f;
        canSkip = false;
        // Type-2 fragments are rejected before the view is activated or endCallback is stored.
        if (info.isFragment == 2)
        {
            Debug.LogError("Immediately Hero fragment is no supported");
            return;
        }
        // The display manager is first called with model -1, then ShowHero shows the real model.
        DisplayModelManager.ShowModel(-1, false, EmModelDisplayType.RecruitModelDisplayInfo, null, false, 0, true);
        recruitInfo = info;
        gameObject.SetActive(true);
        resultHeroInfo.gameObject.SetActive(false);
        normalEffect.Play();
        playEndCallback = endCallback;
        ShowHero();
        // The info widget, hidden above, is revealed after showHeroInfoTime seconds.
        Invoke("ShowHeroInfo", showHeroInfoTime);

        // The gift section comes after the timers start, so the early return for rewardKind 0 does
        // not stop the show.
        if (info.heroGift.rewardKind == 0)
        {
            activityObj.SetActive(false);
            return;
        }
        activityObj.SetActive(true);

        CommonItemInfoBundle commonItemInfo = MaterialOriginPanel.GetCommonItemInfo(info.heroGift.rewardKind, info.heroGift.rewardId, false);
        activityTip.text = string.Format(StormLocalization.Get("NewLimitHeroGetGiftTip"), commonItemInfo.myName) + "x" + info.heroGift.rewardCount;
        activityAward.SetRewardData(info.heroGift, false, false, 0f);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        normalEffect.Stop(false);
        rareEffect.Stop(false);
        playEndCallback = null;
        // Cancelling drops pending ShowHeroInfo and DoPlayEndCallback so neither fires on a hidden
        // view.
        CancelInvoke();
        DisplayModelManager.Release();
    }

    void ShowHero()
    {
        HeroTemplateVO heroVO = null;
        if (RecruitDataCenter.IsHero(recruitInfo.isFragment))
        {
            heroVO = HeroTemplateVODataCenter.GetTemplateVO(recruitInfo.heroId, true);
        }
        else
        {
            // Fragment ids are divided by 100 (integer division) to get the template id, e.g.
            // 10523 → 105.
            heroVO = HeroTemplateVODataCenter.GetTemplateVO(recruitInfo.heroId / 100, true);
        }
        resultHeroInfo.SetInfo(heroVO.heroID);

        DisplayModelManager.ShowModel(heroVO.model, true, EmModelDisplayType.RecruitModelDisplayInfo, RecruitCallBack, false, 0, true);
        DisplayModelManager.PlayHeroBornSound(heroVO.heroID);
    }


    /// <summary>
    /// Ends the show one second after the reported duration, e.g. 2.5 gives 3.5 s.
    /// </summary>
    void RecruitCallBack(float time)
    {
        Invoke("DoPlayEndCallback", time + 1f);
    }

    void ShowHeroInfo()
    {
        resultHeroInfo.gameObject.SetActive(true);
    }

    void DoPlayEndCallback()
    {
        if (playEndCallback != null)
        {
            playEndCallback();
        }
        else
        {
            Debug.Log("Recruit show end..");
        }
    }


    void Update()
    {
        // Once canSkip is set, Update does nothing until the next Show resets it.
        if (canSkip)
        {
            return;
        }
        clickGapTimer += Time.deltaTime; //计时器叠加
        if (clickGapTimer > minClickGap)
        {
            canSkip = true;
            clickToSkipTip.gameObject.SetActive(true);
            TweenAlpha.Begin(clickToSkipTip.gameObject, 0.3f, 1, 0);
        }
    }

    public void OnClick()
    {
        // Clicks before the gap are ignored; after it, the end callback runs immediately.
        if (canSkip == false)
        {
            return;
        }
        if (playEndCallback != null)
        {
            playEndCallback();
        }
        else
        {
            Debug.Log("skip the anima");
        }
    }
}

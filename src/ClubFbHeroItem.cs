/*
 * Drives one hero slot in a club battle grid. SetInfo takes the row data as either a
 * ClubHeroHelpInfo or a HeroData and fills the portrait from it. When a helper is shown and both
 * blink labels are wired, Update cross-fades the two labels. Every blinking slot reads the same
 * static timer, but only the slot stored in timerItem advances it, so all slots fade in step.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ClubFbHeroItem : UISuperGridItemCtrl
{
    /// <summary>
    /// Seconds spent fading in and again fading out, at each end of a label's turn.
    /// </summary>
    public static float blinkAlpha = 0.5f;
    /// <summary>
    /// Seconds each label holds its turn, so one full cycle of both labels takes blinkShow * 2 = 4
    /// seconds.
    /// </summary>
    public static float blinkShow = 2;

    public HeroPortraitCtrl heroPortrait;
    public GameObject emptyMark;                      //空占位对象    用来切换
    public ClubHeroHelpInfo clubHeroHelpInfo;
    public HeroData myHeroData;
    public UILabel blinkGo1;
    public UILabel blinkGo2;

    /// <summary>
    /// Shared by all instances and advanced only by timerItem, so every slot computes the same
    /// phase each frame.
    /// </summary>
    public static float blinkTimer;
    public static ClubFbHeroItem timerItem;

    public bool showBlink;

    private void Update()
    {
        if (showBlink)
        {
            // Other blinking slots only read the timer; without this check each slot would add its
            // own deltaTime and the cycle would speed up with the slot count.
            if (timerItem == this)
            {
                blinkTimer += Time.deltaTime;
            }

            // Keeps the timer within one 4-second cycle by taking off one whole cycle, e.g. 4.1
            // becomes 0.1.
            if (blinkTimer > blinkShow * 2)
            {
                blinkTimer -= blinkShow * 2;
            }

            // The first half of the cycle shows blinkGo1 and the second half shows blinkGo2, with
            // the timer shifted back to start at 0.
            if (blinkTimer < blinkShow)
            {
                blinkGo1.gameObject.SetActive(true);
                blinkGo2.gameObject.SetActive(false);
                ShowLabel(blinkGo1, blinkTimer);
            } else
            {
                blinkGo1.gameObject.SetActive(false);
                blinkGo2.gameObject.SetActive(true);
                ShowLabel(blinkGo2, blinkTimer - blinkShow);
            }
        }
    }

    /// <summary>
    /// Turns a time within one label's turn (0 to blinkShow) into alpha. With the defaults it ramps
    /// 0 to 1 over 0 to 0.5 s, holds 1 until 1.5 s, then ramps back down, e.g. timer 1.8 gives (2 -
    /// 1.8) / 0.5 = 0.4.
    /// </summary>
    public void ShowLabel(UILabel label, float timer)
    {
        if (timer < blinkAlpha)
        {
            label.alpha = timer/blinkAlpha;
        }
        else if (timer < blinkShow - blinkAlpha)
        {
            label.alpha = 1;
        }
        else
        {
            timer = blinkShow - timer;
            label.alpha = timer / blinkAlpha;
        }
    }
    /// <summary>
    /// A null info shows the empty placeholder and leaves showBlink as it was. A non-null info
    /// draws the portrait and starts blinking only if both labels exist. The first slot to start
    /// blinking while no timer owner is set becomes that owner and resets the shared timer to 0.
    /// </summary>
    public void SetHeroHelpInfo(ClubHeroHelpInfo info)
    {
        this.clubHeroHelpInfo = info;

        if (clubHeroHelpInfo == null)
        {
            heroPortrait.gameObject.SetActive(false);
            if (emptyMark != null)
            {
                emptyMark.gameObject.SetActive(true);
            }
        }
        else
        {
            heroPortrait.SetPortrait((int)info.heroDetailed.heroId, HeroDataCenter.GetHeroStarByHeroId((int)info.heroDetailed.heroId), info.roleName, info.heroDetailed.fightPower, info.heroDetailed.skinList);
            heroPortrait.gameObject.SetActive(true);

            if (emptyMark != null)
            {
                emptyMark.gameObject.SetActive(false);
            }

            showBlink = false;

            if (this.blinkGo1 != null && blinkGo2 != null)
            {
                blinkGo1.gameObject.SetActive(true);
                blinkGo2.gameObject.SetActive(false);

                showBlink = true;

                if (timerItem == null)
                {
                    timerItem = this;
                    blinkTimer = 0;
                }
            }
        }
    }

    public void SetHeroData(HeroData heroData)
    {
        heroPortrait.SetPortrait(heroData.heroServerData.skinList, heroData.heroTmpl, heroData.heroTmpl.star, 0, 0, 0);
    }

    /// <summary>
    /// The same row data is tried as both types, so the matching setter runs and the other is
    /// skipped.
    /// </summary>
    public override void SetInfo(UISuperGridItemInfo data)
    {
        clubHeroHelpInfo = data.mDataBase as ClubHeroHelpInfo;
        if (clubHeroHelpInfo != null)
        {
            SetHeroHelpInfo(clubHeroHelpInfo);
        }

        myHeroData = data.mDataBase as HeroData;
        if (myHeroData != null)
        {
            SetHeroData(myHeroData);
        }
    }
}

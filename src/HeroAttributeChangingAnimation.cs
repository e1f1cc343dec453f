/*
 * Plays the floating stat-change text for hp, attack, physical defence and TD attack. Play resets
 * everything with Stop, writes the coloured texts, and fades in each label whose delta is
 * non-zero. When asked, it then schedules OnlyPlayTweenPos, which moves the table and fades the
 * visible labels out. When that move finishes, OnFinished calls Stop, which hides the labels,
 * snaps the table back and clears isPlaying; HeroAttributeChangingMgr reads that flag to find idle
 * copies.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroAttributeChangingAnimation : MonoBehaviour {

    public List<TweenAlpha> alphaTween;
    public TweenPosition tableTweenPos;

    public UILabel hpLabel;
    public UILabel attackLabel;
    public UILabel phyDefLabel;
    public UILabel tdAttackLabel;
    public UITable attrsTable;
    private bool checkBeginTween = false;
    /// <summary>
    /// Delay in seconds between the fade-in and the table move when Play schedules
    /// OnlyPlayTweenPos.
    /// </summary>
    private const float watiTime = 0.6f;

    private bool isPlaying = false;

    //  国际化文本
    private string hpTitle = "Id_General_Hp";
    private string attackTitle = "Id_General_Attack";
    private string phydefTitle = "Id_General_PhyDefense";
    private string tdAttackTitle = "Id_HeroInfo_TDAttack";
    private float waitTweenPosTime = watiTime;
	// Update is called once per frame
	void Update () {
	    
	}

    public void Play(int attack, int hp, int phyDef, int tdAttack, bool tweenPos = true)
    {
        // Stop cancels any pending move and deactivates every alpha tween object, so labels
        // skipped by the loop below stay hidden.
        Stop();
        isPlaying = true;

	    ShowValue(attack, hp, phyDef, tdAttack);
        checkBeginTween = true;
        waitTweenPosTime = watiTime;

        for (int i = 0; i < alphaTween.Count; i++)
        {
            // A label whose delta is zero is skipped and stays inactive; tweens on any other
            // object are always shown.
            if (alphaTween[i].gameObject == hpLabel.gameObject && hp == 0)
            {
                continue;
            }
            if (alphaTween[i].gameObject == attackLabel.gameObject && attack == 0)
            {
                continue;
            }
            if (alphaTween[i].gameObject == phyDefLabel.gameObject && phyDef == 0)
            {
                continue;
            }
            if (alphaTween[i].gameObject == tdAttackLabel.gameObject && tdAttack == 0)
            {
                continue;
            }
            alphaTween[i].from = 0.7f;
            alphaTween[i].to = 1f;
            alphaTween[i].duration = 0.1f;
            alphaTween[i].gameObject.SetActive(true);
            alphaTween[i].ResetToBeginning();
            alphaTween[i].PlayForward();
        }

        // Asks the table to lay out again, because the set of active labels may have changed.
        attrsTable.repositionNow = true;
        if (tweenPos)
        {
            Invoke("OnlyPlayTweenPos", watiTime);
        }
    }

    public void StartPlayTeenPos(float watiTime)
    {
        // Schedules the move only when none is pending, so it does not stack with one already
        // scheduled by Play; the parameter hides the class constant.
        if (!IsInvoking("OnlyPlayTweenPos"))
        {
            Invoke("OnlyPlayTweenPos", watiTime);
        }
    }
    
    private void OnlyPlayTweenPos()
    {
        tableTweenPos.AddOnFinished(new EventDelegate(OnFinished));
        tableTweenPos.ResetToBeginning();
        tableTweenPos.PlayForward();
        for (int i = 0; i < alphaTween.Count; i++)
        {
            if (!alphaTween[i].gameObject.activeSelf)
            {
                continue;
            }
            // Only labels activated by Play fade out, running from 1 to 0 alongside the table
            // move.
            alphaTween[i].from = 1f;
            alphaTween[i].to = 0f;
            alphaTween[i].delay = tableTweenPos.delay;
            // Delay plus duration here equals the table tween's delay plus duration, so the fade
            // ends when the move ends.
            alphaTween[i].duration = tableTweenPos.duration + tableTweenPos.delay;
            alphaTween[i].ResetToBeginning();
            alphaTween[i].PlayForward();
        }
    }

    private void OnFinished()
    {
        Stop();
    }

    /// <summary>
    /// Positive values get green text and a plus sign; zero and negatives get red, for example hp
    /// 12 gives "[00ff00]&lt;title&gt;  +12" and hp -5 gives "[ff0000]&lt;title&gt;  -5". The
    /// fourth value fills the TD attack label.
    /// </summary>
    public void ShowValue(int attack, int hp, int phyDef, int magDef)
    {
        hpLabel.text = (hp > 0 ? "[00ff00]" : "[ff0000]") + StormLocalization.Get(hpTitle) + "  " + (hp > 0 ? "+" : string.Empty) + hp;
        attackLabel.text = (attack > 0 ? "[00ff00]" : "[ff0000]") + StormLocalization.Get(attackTitle) + "  " + (attack > 0 ? "+" : string.Empty) + attack;
        phyDefLabel.text = (phyDef > 0 ? "[00ff00]" : "[ff0000]") + StormLocalization.Get(phydefTitle) + "  " + (phyDef > 0 ? "+" : string.Empty) + phyDef;
        tdAttackLabel.text = (magDef > 0 ? "[00ff00]" : "[ff0000]") + StormLocalization.Get(tdAttackTitle) + "  " + (magDef > 0 ? "+" : string.Empty) + magDef;
    }

    public bool IsPlaying()
    {
        return isPlaying;
    }

    public void Stop()
    {
        CancelInvoke("OnlyPlayTweenPos");
        for (int i = 0; i < alphaTween.Count; i++)
        {
            alphaTween[i].ResetToBeginning();
            alphaTween[i].gameObject.SetActive(false);
        }
        tableTweenPos.RemoveOnFinished(new EventDelegate(OnFinished));
        tableTweenPos.ResetToBeginning();
        // Resetting the tween alone may leave the table where it was, so the position is set
        // directly to the tween's start point.
        tableTweenPos.transform.localPosition = tableTweenPos.from;
        isPlaying = false;
    }
}

/*
 * UITweener subclasses for sequencing. TweenArray starts a list of TweenData steps in turn, each
 * once the elapsed share of its own duration passes the summed durations of the earlier steps.
 * TweenFunction calls its delegate when the tween reaches its end.
 */
using UnityEngine;

public class TweenArray : UITweener
{
    public TweenData[] tweenArray;
    private int index;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (factor == 1 && this.index >= this.tweenArray.Length)
        {
            enabled = false;
        }

        // Begin leaves index at -1, so the first update starts step 0 right away.
        if (this.index == -1 && this.tweenArray.Length > 0)
        {
            this.index++;
            this.tweenArray[this.index].Begin();
        }

        // With duration 2 and steps of 0.5, 1 and 0.5, factor 0.3 gives clipTime 0.6, past 0.5, so
        // step 1 starts; step 2 waits until clipTime reaches 1.5.
        float clipTime = duration * factor;

        float totalTime = 0;
        for (int i = 0; i <= this.index; i++)
        {
            totalTime += this.tweenArray[i].duration;
        }

        // Every step whose start time has passed begins in this update, even when a frame
        // passes several step boundaries.
        while (clipTime >= totalTime && this.index + 1 < this.tweenArray.Length)
        {
            this.index++;
            this.tweenArray[this.index].Begin();
            totalTime += this.tweenArray[this.index].duration;
        }
    }

    static public TweenArray Begin(GameObject go, float duration, params TweenData[] tweens)
    {
        TweenArray comp = UITweener.Begin<TweenArray>(go, duration);
        comp.index = -1;
        comp.tweenArray = tweens;

        // A zero duration or an empty step list jumps straight to the end sample and disables the
        // component.
        if (duration <= 0f || tweens.Length <= 0)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

public class TweenFunction : UITweener
{
    public delegate void handlefunc();
    public handlefunc func;
    private bool isFuncExcute;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        // The delegate runs only at factor 1, the end of the tween; with zero duration Begin
        // samples the end at once, so it runs immediately.
        if (factor >= 1)
        {
            if (this.isFuncExcute)
            {
                return;
            }
            this.func();
        }
    }


    static public TweenFunction Begin(GameObject go, float duration, handlefunc func)
    {
        TweenFunction comp = UITweener.Begin<TweenFunction>(go, duration);
        comp.func = func;
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}

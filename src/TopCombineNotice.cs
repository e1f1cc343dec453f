/*
 * Counts five seconds of display time for a showing horn notice while the combine horn panel
 * exists, then slides it up, fades it out, and after 0.3 seconds reports to the panel and destroys
 * itself. During battle it hides the panel, and the timer does not advance.
 */
using UnityEngine;

public class TopCombineNotice : TopHornNoticeBase
{
    float timer = 0f;

    void Update()
    {
        if (showing == false)
        {
            return;
        }

        if (UICombineHornPanel.instance != null)
        {
            if (Main.IsInBattle())
            {
                UICombineHornPanel.instance.gameObject.SetActive(false);
            }
            else
            {
                timer += Time.deltaTime;

                if (timer > 5f)
                {
                    timer = 0f;
                    // Clearing showing makes every later frame return early, so the tweens start
                    // only once.
                    showing = false;

                    TweenPosition.Begin(this.gameObject, 0.2f, new Vector3(0, 80, 0));
                    TweenAlpha.Begin(this.gameObject, 0.15f, 0f, 0f);
                    TweenFunction.Begin(this.gameObject, 0.3f, MoveUpText);
                }
            }
        }
    }

    void MoveUpText()
    {
        UICombineHornPanel.instance.OnOneNoticeFinished(0);
        Destroy(this.gameObject);
    }
}

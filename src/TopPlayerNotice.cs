/*
 * Scrolls one player horn notice across the bar each fixed step and, once it has fully passed the
 * bar end, reports type 1 to UIPlayerHornPanel and destroys itself; during battle it hides that
 * panel instead of moving.
 */
using UnityEngine;

public class TopPlayerNotice : TopHornNoticeBase
{

	void FixedUpdate () {
        if (showing == false)
        {
            return;
        }
        if (UIPlayerHornPanel.instance != null)
        {
            if (Main.IsInBattle())
            {
                UIPlayerHornPanel.instance.gameObject.SetActive(false);
                return;
            }
            // In FixedUpdate, Time.deltaTime returns the fixed step, so the move per second equals
            // moveSpeed.
            Vector3 pos = transform.localPosition + Time.deltaTime * moveSpeed;
            transform.localPosition = pos;
            if (UIPlayerHornPanel.instance != null)
            {
                if (TDDebug.ArabicSupporting)
                {
                    float barLeftX = UIPlayerHornPanel.instance.bottomRight.localPosition.x;
                    float textLeftXPos = pos.x  ;
                    if (textLeftXPos > barLeftX)//从 左 走到 右
                    {
                        showing = false;
                        UIPlayerHornPanel.instance.OnOneNoticeFinished(1);
                        Destroy(gameObject);
                    }
                    return;
                }

				// Done once the right edge has passed bottomLeft: x = -700 with width 300 gives
				// -400, finished if bottomLeft is -350.
				float barRightX = UIPlayerHornPanel.instance.bottomLeft.localPosition.x;
				float textRightX = pos.x + textWidth;
				if (textRightX < barRightX)
                {
                    showing = false;
                    UIPlayerHornPanel.instance.OnOneNoticeFinished(1);
                    Destroy(gameObject);
                }
            }
        }
	}
}

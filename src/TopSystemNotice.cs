/*
 * Same scrolling as the player notice but for UISystemHornPanel: moves each fixed step, hides the
 * panel during battle, and reports type 2 and destroys itself once past the bar end.
 */
using UnityEngine;

public class TopSystemNotice : TopHornNoticeBase
{

	void FixedUpdate () {
        if (showing == false)
        {
            return;
        }
        if (null != UISystemHornPanel.instance)
        {
            if (Main.IsInBattle())
            {
                UISystemHornPanel.instance.gameObject.SetActive(false);
                return;
            }
            Vector3 pos = transform.localPosition + Time.deltaTime * moveSpeed;
            transform.localPosition = pos;
            if (UISystemHornPanel.instance != null)
            {
                // Right-to-left layout starts the text left of bottomLeft, so it is done when its
                // left x passes bottomRight.
                if (TDDebug.ArabicSupporting)
                {
                    float barLeftX = UISystemHornPanel.instance.bottomRight.localPosition.x;
                    float textLeftXPos = pos.x;
                    if (textLeftXPos > barLeftX)//从 左 走到 右
                    {
                        showing = false;
                        UISystemHornPanel.instance.OnOneNoticeFinished(2);
                        Destroy(gameObject);
                    }
                    return;
                }
                

				// Otherwise it starts at bottomRight and is done when x + textWidth drops below
				// bottomLeft.
				float barRightX = UISystemHornPanel.instance.bottomLeft.localPosition.x;
				float textRightX = pos.x + textWidth;
				if (textRightX < barRightX)
                {
                    showing = false;
                    UISystemHornPanel.instance.OnOneNoticeFinished(2);
                    Destroy(gameObject);

                }
            }
        }
	}
}

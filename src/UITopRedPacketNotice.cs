/*
 * Scrolls a red packet notice leftward across the player horn bar at a fixed speed and, once fully
 * past bottomLeft, reports type 3 and destroys itself; there is no right-to-left branch.
 */
using UnityEngine;

public class UITopRedPacketNotice : TopHornNoticeBase
{
	//client使用
	public static Vector3 redpacketMoveSpeed = new Vector3(-200, 0, 0);

	void FixedUpdate () {
		if (showing == false)
		{
			return;
		}
		if (UIPlayerHornPanel.instance != null)
		{
			if(Main.IsInBattle()){
				UIPlayerHornPanel.instance.gameObject.SetActive(false);
				return;
			}

			// Uses the shared redpacketMoveSpeed, 200 units per second to the left, instead of
			// moveSpeed.
			Vector3 pos = transform.localPosition + Time.deltaTime * redpacketMoveSpeed;
			transform.localPosition = pos;
			if (UIPlayerHornPanel.instance != null)
			{
				{
					float barRightX = UIPlayerHornPanel.instance.bottomLeft.localPosition.x;
					float textRightX = pos.x + textWidth;
					if (textRightX < barRightX)                
                    {
                        showing = false;
                        UIPlayerHornPanel.instance.OnOneNoticeFinished(3);
                        Destroy(gameObject);
                    }
				}
			}
		}

	}
}

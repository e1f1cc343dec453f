/*
 * Shows one speech bubble above a battle actor's head point. SetPosAndDes stores the actor, sets
 * the localized text, resets the timers and activates the object with its visible part hidden.
 * Update waits one second, then places the bubble each frame for about three more seconds. The
 * bubble deactivates itself when that time runs out or the actor becomes unavailable, which marks
 * it as free for reuse in BubblingMgr's pool.
 */
using UnityEngine;

public class BubblingItem : MonoBehaviour {
	public ExpressionAndTextCtrl expressAndText;
	private Transform trs;
	private Vector3 screenOffset;
	public GameObject activeObj;
	private static Camera _uiCamera;
	private ActorAIBase MonsterAI;
	float bgHeight;
	float showTime;
	float delayTime;
	float timer;

	public static Camera uiCamera
	{
		get
		{
			// Unity destroyed objects compare equal to null, so the camera is fetched again
			// whenever the cached one is gone.
			if (_uiCamera == null)
			{
				_uiCamera = UIPanelManagerLocal.instance.GetUICamera();
			}
			return _uiCamera;
		}
	}

	/// <summary>
	/// Without an actor nothing is set up and the object's active state is left as it was.
	/// </summary>
	public void SetPosAndDes(string desId, ActorAIBase ai=null){
		if (ai==null)
		{
			return;
		}
		MonsterAI = ai;
		trs = ai.GetPoint(EffectPoint.Tou);
		timer = 0;
		showTime = 3f;
		delayTime = 1f;
		expressAndText.SetText(StormLocalization.Get(desId));
		if(expressAndText.back!=null)
		   bgHeight=expressAndText.back.height;
		else
		   bgHeight=0;
		activeObj.SetActive(false);
		gameObject.SetActive(true);
	}

	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;
		if (timer>delayTime)
		{
			if (trs!=null)
			{
				if (MonsterAI.IsAvaliable())
				{
					// Lifts the point above the head by the actor's height plus the background
					// height, so taller text boxes sit higher.
					Vector3 targetPos = new Vector3(trs.position.x+5f,trs.position.y+MonsterAI.actorHeight+bgHeight,trs.position.z);
					Vector3 tmpScreenPos = Camera.main.WorldToScreenPoint(targetPos);
					Vector3 worldPos = uiCamera.ScreenToWorldPoint(tmpScreenPos);
					worldPos.z = 0;
					transform.position = worldPos;
					// Applies the fixed pixel nudge in local space only after the world placement.
					transform.localPosition=new Vector3(transform.localPosition.x+30,transform.localPosition.y-60,0);
					activeObj.SetActive(true);
					expressAndText.gameObject.SetActive(true);
				}
				else
				{
					gameObject.SetActive(false);
				}
			}
			
			// The countdown starts only after the delay, so the bubble shows for one to four
			// seconds after SetPosAndDes.
			showTime -= Time.deltaTime;
			if(showTime<0)
			{
				gameObject.SetActive(false);
			}
		}
	}

}

/*
 * Marks an end point with a breathing arrow that points toward it through UIPointToMainCam and
 * shows the shared EndPointAI.heart value. SetEntrance must run before the first Update, which
 * dereferences the stored mark. If no EndPointAI child was found, or it dies, the marker
 * deactivates itself.
 */
using UnityEngine;

public class UIEndPointSpawnCtrl : MonoBehaviour
{
	public const float BREATH_DURATION = 1.0f;

	public Transform transBreath;
	public Transform transArrow;
	public UILabel hpText;		

	public int entranceID = -1;

	public UIPointToMainCam pointToCam;

	private EndPointMark endPointMark;	
	private EndPointAI endPointAI;

	private float refreshHpTime = 0.3f;

	void OnEnable()
	{
		// The animation is keyed by instance id so OnDisable stops exactly this marker's
		// breathing.
		UIAnimCenter.StartAnim(GetInstanceID(), transBreath, CurveMethod.Scale_Breath, BREATH_DURATION, null);
	}

	void OnDisable()
	{
		UIAnimCenter.StopAnim(GetInstanceID());
	}

	public UIEndPointSpawnCtrl Clone()
	{
		GameObject clone = GameObject.Instantiate(gameObject);
		clone.transform.parent = transform.parent;
		clone.transform.localScale = Vector3.one;
		clone.SetActive(true);
		// Searches inactive children too and returns the copy's controller; the copy is already
		// active.
		return clone.GetComponentInChildren<UIEndPointSpawnCtrl>(true);					
	}

	public void SetEntrance(EndPointMark mark)
	{
		endPointMark = mark;
		entranceID = mark.id;		
		pointToCam.SetPoint(mark.transform, 70f, 70f, transArrow);
		if (mark.transform.childCount > 0)
		{
			endPointAI = mark.transform.GetComponentInChildren<EndPointAI>();
			if (endPointAI != null)
			{
				// Shows the static heart value, not a value read from the found instance.
				SetHpText(EndPointAI.heart);
			}
		}
	}

	public void SetHpText(SafeInt hp)
	{
		if (hpText != null)
		{
			hpText.text = hp.ToString();
		}
	}

	void Update()
	{
		Transform cameraTrans = Camera.main.transform;

		Vector3 vInCameraPos = Camera.main.WorldToViewportPoint(endPointMark.transform.position);
		Vector3 vCameraToLock = (endPointMark.transform.position - cameraTrans.position).normalized;
		var dot = Vector3.Dot(cameraTrans.forward, vCameraToLock);

		transBreath.gameObject.SetActive(true);

		if (endPointAI == null || !endPointAI.IsAlive())
		{
			gameObject.SetActive(false);
			return;
		}

		// Counts down from 0.3 s and refreshes the text when the timer runs out, so updates come
		// about every 0.3 s plus one frame.
		if (refreshHpTime > 0)
		{
			refreshHpTime -= Time.deltaTime;
		}
		else
		{
			refreshHpTime = 0.3f;
			SetHpText(EndPointAI.heart);
		}
	}
}

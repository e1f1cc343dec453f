/*
 * Plays a countdown before the game starts: a text label followed by three number labels, each
 * shown for a fixed time. Update moves through the stages, and ChangeStatus resets the timer and
 * sets which labels are visible. After the last number, the stored callback runs, then the
 * component disables itself. Play must be called to start each run.
 */
using UnityEngine;

public class UIHaremGameTouchStartTip : MonoBehaviour
{
	private enum EmMyStatus
	{
		None,
		TipText,
		TipNum1,
		TipNum2,
		TipNum3
	}

	public UILabel tipText;

	public UILabel tip1;

	public UILabel tip2;

	public UILabel tip3;

	public AnimationCurve tipTextCurve;

	public AnimationCurve tipNumCurve;

	private EmMyStatus myStatus;

	/// <summary>
	/// Time spent in the current stage, built from steps clamped to 0.04 s; ChangeStatus resets it.
	/// </summary>
	private float timer;

	private UILabel curTipNum;

	private VoidDelegate endCallback;

	public float tipTextEndScale = 5f;

	public float tipTextDuration = 1f;

	public float tipTextFlowY = 100f;

	public float tipNumDuration = 1f;

	public float tipNumStartScale = 5f;

	private void Start()
	{
		tip1.transform.localScale = Vector3.zero;
		tip2.transform.localScale = Vector3.zero;
		tip3.transform.localScale = Vector3.zero;
		tipText.transform.localScale = Vector3.zero;
	}

	private void Update()
	{
		if (myStatus != EmMyStatus.None)
		{
			float deltaTime = 0.04f;
			deltaTime = ((Time.deltaTime > deltaTime) ? deltaTime : Time.deltaTime);
			timer += deltaTime;
			switch (myStatus)
			{
			case EmMyStatus.TipText:
			{
				// The curve maps elapsed time to progress, which drives alpha, height and scale
				// together. Example: at progress 0.5 and default settings, alpha is 0.5, y is 50
				// and scale is 2.5.
				float progress = timer / tipTextDuration;
				progress = tipTextCurve.Evaluate(progress);
				tipText.alpha = 1f - progress;
				tipText.transform.localPosition = new Vector3(0f, tipTextFlowY * progress, 0f);
				progress *= tipTextEndScale;
				tipText.transform.localScale = new Vector3(progress, progress, progress);
				if (timer >= tipTextDuration)
				{
					ChangeStatus(EmMyStatus.TipNum1);
				}
				break;
			}
			case EmMyStatus.TipNum1:
				Update_TipNum();
				// Each number stage ends after tipTextDuration, while its scaling uses
				// tipNumDuration.
				if (timer >= tipTextDuration)
				{
					ChangeStatus(EmMyStatus.TipNum2);
				}
				break;
			case EmMyStatus.TipNum2:
				Update_TipNum();
				if (timer >= tipTextDuration)
				{
					ChangeStatus(EmMyStatus.TipNum3);
				}
				break;
			case EmMyStatus.TipNum3:
				Update_TipNum();
				if (timer >= tipTextDuration)
				{
					if (endCallback != null)
					{
						// The callback runs before the status returns to None, so the game is told
						// to start as the last number disappears.
						endCallback();
					}
					base.enabled = false;
					ChangeStatus(EmMyStatus.None);
				}
				break;
			}
		}
	}

	private void Update_TipNum()
	{
		// Scale is 1 + tipNumStartScale × (1 − curve(t)). With the default start scale of 5, a
		// curve value of 0.5 gives 3.5, and a curve value of 1 gives 1.
		float scale = timer / tipNumDuration;
		scale = 1f - tipNumCurve.Evaluate(scale);
		scale *= tipNumStartScale;
		scale += 1f;
		curTipNum.transform.localScale = new Vector3(scale, scale, scale);
	}

	private void ChangeStatus(EmMyStatus newStatus)
	{
		myStatus = newStatus;
		timer = 0f;
		if (myStatus == EmMyStatus.TipText)
		{
			tip1.transform.localScale = Vector3.zero;
			tip2.transform.localScale = Vector3.zero;
			tip3.transform.localScale = Vector3.zero;
			tipText.transform.localScale = Vector3.zero;
		}
		// Each number stage shows only its own label at the start scale and hides the other two.
		// It also sets curTipNum for Update_TipNum.
		if (myStatus == EmMyStatus.TipNum1)
		{
			curTipNum = tip1;
			tip1.transform.localScale = new Vector3(tipNumStartScale, tipNumStartScale, tipNumStartScale);
			tip2.transform.localScale = Vector3.zero;
			tip3.transform.localScale = Vector3.zero;
		}
		else if (myStatus == EmMyStatus.TipNum2)
		{
			curTipNum = tip2;
			tip1.transform.localScale = Vector3.zero;
			tip2.transform.localScale = new Vector3(tipNumStartScale, tipNumStartScale, tipNumStartScale);
			tip3.transform.localScale = Vector3.zero;
		}
		else if (myStatus == EmMyStatus.TipNum3)
		{
			curTipNum = tip3;
			tip1.transform.localScale = Vector3.zero;
			tip2.transform.localScale = Vector3.zero;
			tip3.transform.localScale = new Vector3(tipNumStartScale, tipNumStartScale, tipNumStartScale);
		}
		else if (myStatus == EmMyStatus.None)
		{
			// Only tip3 needs hiding here, because the earlier stages have already hidden tip1 and
			// tip2.
			tip3.transform.localScale = Vector3.zero;
		}
	}

	public void Play(VoidDelegate endCallback)
	{
		this.endCallback = endCallback;
		ChangeStatus(EmMyStatus.TipText);
		base.enabled = true;
	}
}

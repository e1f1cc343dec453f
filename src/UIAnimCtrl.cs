/*
 * Drives one UI animation described by animInfo. InitAnim configures and enables the component,
 * and Update advances a timer each frame and ends a non-looping run through ClearAnim, which
 * disables the component and sets isPlayOver. The Animation type plays its clip and uses the timer
 * only to know when the clip length has passed. The PanelPopUp type widens the panel clip rect
 * from 0 to the first root's manual width. The static easing functions are also used by
 * UIAnimCenter.
 */
using UnityEngine;

public class UIAnimCtrl : MonoBehaviour 
{
	private bool isLoop = false;
	private float timer;
	public float timerFactor;

	private float clip;
	private float clipEnd;
	private float duration;

	[HideInInspector]
	public UIAnimInfo animInfo;

	private float curAlpha;

	/// <summary>
	/// Needs animInfo set first. timerFactor comes from the duration chosen for the type, so timer
	/// * timerFactor runs from 0 to 1.
	/// </summary>
	public void InitAnim()
	{
		isLoop = animInfo.isLoop;
		switch (animInfo.animType)
		{
			case UIAnimType.Animation:
				if (animInfo.isLoop)
				{
					animInfo.animation.clip.wrapMode = WrapMode.Loop;
				}
				else
				{
					animInfo.animation.clip.wrapMode = WrapMode.Once;
				}
				duration = animInfo.animation.clip.length;
				animInfo.animation.Play();
                break;

            case UIAnimType.PanelPopUp:
                clip = 1;
                clipEnd = UIRoot.list[0].manualWidth;
                duration = animInfo.animTime;
                break;
		}
		timerFactor = 1 / duration;
		this.enabled = true;
	}

	/// <summary>
	/// Turns clipping off once the pop-up ends, so the panel is no longer cut to the animated rect.
	/// </summary>
	public void ClearAnim()
	{
		timer = 0;
		this.enabled = false;
		animInfo.isPlayOver = true;
        switch (animInfo.animType)
        {
            case UIAnimType.PanelPopUp:
                animInfo.panel.clipping=(UIDrawCall.Clipping.None);
                break;
        }
	}

	private void Update()
	{
		// Caps each step at 0.04 s, so after a long frame the animation lags instead of jumping
		// ahead.
		float time = UnityEngine.Time.deltaTime > 0.04f ? 0.04f : UnityEngine.Time.deltaTime;
		timer += time;
		switch (animInfo.animType)
        {
             case UIAnimType.PanelPopUp:
		         // Assigns the eased value each frame, so the width follows the curve
		         // and reaches clipEnd when the timer ends.
		         clip = UpdateFloat(0f, clipEnd, timer * timerFactor, CurveMethod.Alpha_EaseIn);
		         animInfo.panel.SetRect(0f, 0f, clip, 1500f);
			     break;
		}
		if (timer >= duration)
		{
			if (!isLoop)
			{
				ClearAnim();
			}
			else
			{
				// A loop restarts at 0 and drops any excess time.
				timer = 0;
			}
		}
	}

	/// <summary>
	/// Clamps the factor to 0..1, reshapes it, then blends from and to. Alpha_EaseIn is cubic (0.5
	/// gives 0.125), Alpha_EaseOut is 1 - (1 - t)^3 (0.5 gives 0.875), and other methods blend
	/// linearly.
	/// </summary>
	public static float UpdateFloat(float fromValue, float toValue, float factor, CurveMethod method)
	{
		float val = Mathf.Clamp01(factor);
		if (method == CurveMethod.Alpha_EaseIn)
		{
			val *= val * val;
		}
		else if (method == CurveMethod.Alpha_EaseOut)
		{
			val = 1f - val;
			val = 1f - val * val * val;
		}
		else if (method == CurveMethod.Alpha_Breath)
		{
			// Breath returns a share of toValue and ignores fromValue: t 0.25 gives 0.5, and t 0.8
			// gives 1 - 0.64 = 0.36.
			if (val < 0.5f)
			{
				val *= 2;
			}
			else
			{
				val = 1 - val * val;
			}
			return toValue * val;
		}
		return fromValue * (1f - val) + toValue * val;
	}

	public static Vector3 UpdateVector3(Vector3 posFrom, Vector3 posTo, float factor, CurveMethod method)
	{
		float val = Mathf.Clamp01(factor);
		// Pos_EaseIn is quadratic and Pos_EaseOut is cubic.
		if (method == CurveMethod.Pos_EaseIn)
		{
			val *= val;
		}
		else if (method == CurveMethod.Pos_EaseOut)
		{
			val = 1f - val;
			val = 1f - val * val * val;
		}
		else if (method == CurveMethod.Pos_EaseInOut)
		{
			// Subtracting sin(2πt)/2π slows both ends: t 0.25 gives about 0.09, and t 0.5 gives
			// 0.5.
			val -= Mathf.Sin(val * 6.2831855f) / 6.28318548f;
		}
		else if (method == CurveMethod.Pos_EaseOutElastic)
		{
			// Adds a decaying wave to a fast ease-out, so the value passes the target. At t 1/6 it
			// is about 1.09, and at t 1 it is exactly 1.
			float easeOut = 1f - Mathf.Pow(1f - val, 8f);
			val = easeOut + (1f - Mathf.Cos(val * 6.2831855f * 3f)) * (1f - easeOut) * 0.7f;
		}
		return posFrom * (1f - val) + posTo * val;
	}

	public static Vector3 UpdateScale(Vector3 scaleFrom, Vector3 scaleTo, float factor, CurveMethod method)
	{
		float val = Mathf.Clamp01(factor);
		if (method == CurveMethod.Scale_EastIn)
		{
			val *= val;
		}
		else if (method == CurveMethod.Scale_EastOut)
		{
			val = 1f - (1f - val) * (1f - val);
		}
		else if (method == CurveMethod.Scale_Appear)
		{
			// Peaks at 1.236 near t 0.71 and ends at sin(0.7π) × 1.236, about 1.0, so the scale
			// overshoots before settling.
			val = Mathf.Sin(val * 6.2831855f * 0.35f) * 1.236f;
		}
		else if (method == CurveMethod.Scale_ElasticAppear)
		{
			float easeOut = 1f - Mathf.Pow(1f - val, 8f);
			val = easeOut + (1f - Mathf.Cos(val * 6.2831855f * 3f)) * (1f - easeOut) * 0.7f;
		}
		else if (method == CurveMethod.Scale_ElasticDisappear)
		{
			// Stays near 0 early, wobbles as it rises, and ends at 1.
			val = Mathf.Pow(val, 4f) * (1f + Mathf.Sin(val * 6.2831855f * 6f) * 0.5f);
		}
		else
		{
			// These three cases return a multiple of scaleTo and ignore scaleFrom. Jump gives 1 +
			// (2t)^2 before t 0.333 and 1 + (1 - t)^2 after it, which is 1 at both ends.
			if (method == CurveMethod.Scale_Jump)
			{
				val = val < 0.333f ? val * 2 : 1 - val;
				val = 1f + val * val;
				return scaleTo * val;
			}
			else if (method == CurveMethod.Scale_Bounce)
			{
				// Bounce gives 1 at t 0, about 1.75 just before t 0.3, 1.0 at t 0.3, 0.95 at t
				// 0.4, 1.105 at t 0.7 and 1.0 at t 1.
				if (val < 0.3f)
				{
					val = 1 + val * 2.5f;
				}
				else if (val < 0.4f)
				{
					val = 1.75f - val * 2.5f;
				}
				else if (val < 0.7f)
				{
					val = 0.75f + val * 0.5f;
				}
				else
				{
					val = 1.35f - val * 0.35f;
				}
				return scaleTo * val;
			}
			else if (method == CurveMethod.Scale_Breath)
			{
				// Breath swells from scaleTo to 1.1 × scaleTo at t 0.5 and back again.
				// UIAnimCenter wraps the timer for this method, so the swell repeats.
				val = 0.5f - Mathf.Cos(val * 6.2831855f) * 0.5f;
				return scaleTo * (1f + 0.1f * val);
			}
		}
		return scaleFrom * (1f - val) + scaleTo * val;
	}
}

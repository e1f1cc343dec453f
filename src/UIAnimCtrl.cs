using UnityEngine;

/// <summary>
/// Per-object animator for clip animations and a panel reveal that widens the clip rect.
/// </summary>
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
                // The reveal grows the clip width up to the root's manual width.
                clipEnd = UIRoot.list[0].manualWidth;
                duration = animInfo.animTime;
                break;
		}
		timerFactor = 1 / duration;
		this.enabled = true;
	}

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
		// Frame time is capped at 0.04s so a long frame does not skip most of a short reveal.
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
				timer = 0;
			}
		}
	}

	public static float UpdateFloat(float fromValue, float toValue, float factor, CurveMethod method)
	{
		float num = Mathf.Clamp01(factor);
		if (method == CurveMethod.Alpha_EaseIn)
		{
			// Cubic ease-in: at factor 0.5 the result is 0.125.
			num *= num * num;
		}
		else if (method == CurveMethod.Alpha_EaseOut)
		{
			num = 1f - num;
			num = 1f - num * num * num;
		}
		else if (method == CurveMethod.Alpha_Breath)
		{
			if (num < 0.5f)
			{
				num *= 2;
			}
			else
			{
				// Rises linearly to 1 at the midpoint, then 1 - n² falls to 0 at the end; the
				// result scales toValue only.
				num = 1 - num * num;
			}
			return toValue * num;
		}
		return fromValue * (1f - num) + toValue * num;
	}

	public static Vector3 UpdateVector3(Vector3 posFrom, Vector3 posTo, float factor, CurveMethod method)
	{
		float num = Mathf.Clamp01(factor);
		if (method == CurveMethod.Pos_EaseIn)
		{
			num *= num;
		}
		else if (method == CurveMethod.Pos_EaseOut)
		{
			num = 1f - num;
			num = 1f - num * num * num;
		}
		else if (method == CurveMethod.Pos_EaseInOut)
		{
			// Subtracting sin(2πn)/2π keeps both ends fixed with zero slope there; at 0.25 this
			// gives about 0.09.
			num -= Mathf.Sin(num * 6.2831855f) / 6.28318548f;
		}
		else if (method == CurveMethod.Pos_EaseOutElastic)
		{
			float num2 = 1f - Mathf.Pow(1f - num, 8f);
			num = num2 + (1f - Mathf.Cos(num * 6.2831855f * 3f)) * (1f - num2) * 0.7f;
		}
		return posFrom * (1f - num) + posTo * num;
	}

	public static Vector3 UpdateScale(Vector3 scaleFrom, Vector3 scaleTo, float factor, CurveMethod method)
	{
		float num = Mathf.Clamp01(factor);
		if (method == CurveMethod.Scale_EastIn)
		{
			num *= num;
		}
		else if (method == CurveMethod.Scale_EastOut)
		{
			num = 1f - (1f - num) * (1f - num);
		}
		else if (method == CurveMethod.Scale_Appear)
		{
			// Overshoots: sin peaks near 1.236 before settling at sin(0.7π)*1.236, about 1.0 at
			// the end.
			num = Mathf.Sin(num * 6.2831855f * 0.35f) * 1.236f;
		}
		else if (method == CurveMethod.Scale_ElasticAppear)
		{
			float num2 = 1f - Mathf.Pow(1f - num, 8f);
			num = num2 + (1f - Mathf.Cos(num * 6.2831855f * 3f)) * (1f - num2) * 0.7f;
		}
		else if (method == CurveMethod.Scale_ElasticDisappear)
		{
			num = Mathf.Pow(num, 4f) * (1f + Mathf.Sin(num * 6.2831855f * 6f) * 0.5f);
		}
		else
		{
			if (method == CurveMethod.Scale_Jump)
			{
				// Grows to about 1.44 times around a third of the way, then returns to 1 at the
				// end.
				num = num < 0.333f ? num * 2 : 1 - num;
				num = 1f + num * num;
				return scaleTo * num;
			}
			else if (method == CurveMethod.Scale_Bounce)
			{
				if (num < 0.3f)
				{
					num = 1 + num * 2.5f;
				}
				else if (num < 0.4f)
				{
					num = 1.75f - num * 2.5f;
				}
				else if (num < 0.7f)
				{
					num = 0.75f + num * 0.5f;
				}
				else
				{
					num = 1.35f - num * 0.35f;
				}
				return scaleTo * num;
			}
			else if (method == CurveMethod.Scale_Breath)
			{
				num = 0.5f - Mathf.Cos(num * 6.2831855f) * 0.5f;
				return scaleTo * (1f + 0.1f * num);
			}
		}
		return scaleFrom * (1f - num) + scaleTo * num;
	}
}

/*
 * Runs tweens on UI transforms from static lists, ticked by a UIAnimCenter component that
 * GetNewAnimValues adds to the first UIRoot when none is held. Each AnimValues entry is keyed by
 * an instance ID plus a transform, and the StartAnim overloads fill it. While needUpdate is set,
 * Update advances the entries by Main.standardDeltaTime. A finished entry is restarted if it
 * loops; otherwise it is moved to animCacheList for reuse after its end value is applied and its
 * callback runs. The integer value of CurveMethod picks the property: below 5 position, below 15
 * scale, below 20 widget alpha.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAnimCenter : MonoBehaviour 
{
	private const float DEFAULT_ANIM_TIME = 0.2f;
	private const float ANIM_TIME_FACTOR = 5f;//0.2动画的基数

	/// <summary>
	/// One running tween. timerFactor is 1 / duration, so timer * timerFactor runs from 0 to 1
	/// across the tween.
	/// </summary>
	public class AnimValues
	{
		public int instID;
		public Transform trans;
		public float timer;
		public float timerFactor;
		public float duration;
		public bool isLoop;
		public Vector3 vFrom;
		public Vector3 vTo;
		public CurveMethod method;
		public VoidDelegate callback;
		public UIWidget widget;
		public float alphaFrom;
		public float alphaTo;

		/// <summary>
		/// Applies the start value at once. For alpha it finds or adds a UIWidget, and a newly
		/// added widget keeps its own alpha rather than alphaFrom. Values of 20 and above change
		/// nothing.
		/// </summary>
		public void StartAnim()
		{
			if (trans == null)
			{
				return;
			}
			if ((int)method < 5)
			{
				trans.localPosition = vFrom;
			}
			else if ((int)method < 15)
			{
				trans.localScale = vFrom;
			}
			else if ((int)method < 20)
			{
				widget = trans.GetComponent<UIWidget>();
				if (widget == null)
				{
					widget = trans.gameObject.AddComponent<UIWidget>();
				}
				else
				{
					widget.gameObject.SetActive(true);
					widget.alpha = alphaFrom;
				}
			}
		}

		/// <summary>
		/// Returns true only when a call begins with timer already at or past duration, so the end
		/// state is applied on the frame after the last step. For Scale_Breath, duration is
		/// subtracted once the timer reaches it, so the tween keeps cycling. When trans is null
		/// nothing is written, but time still runs and the entry finishes.
		/// </summary>
		public bool UpdateAnim(float delta)
		{
			if (timer >= duration)
			{
				return true;
			}
			timer += delta;
			if (timer >= duration && method == CurveMethod.Scale_Breath)
			{
				timer -= duration;
			}
			if (trans == null)
			{
				return false;
			}
			if ((int)method < 5)
			{
				trans.localPosition = UIAnimCtrl.UpdateVector3(vFrom, vTo, timer * timerFactor, method);
			}
			else if ((int)method < 15)
			{
				trans.localScale = UIAnimCtrl.UpdateScale(vFrom, vTo, timer * timerFactor, method);
			}
			else if ((int)method < 20 && widget != null)
			{
				widget.alpha = UIAnimCtrl.UpdateFloat(alphaFrom, alphaTo, timer * timerFactor, method);
			}
			return false;
		}

		/// <summary>
		/// Snaps to the end value and runs the callback. A null transform returns early and skips
		/// the callback. An alpha tween ending at 0 resets the alpha to alphaFrom and deactivates
		/// the object, leaving it hidden with its start alpha.
		/// </summary>
		public void StopAnim()
		{
			if (trans == null)
			{
				return;
			}
			if ((int)method < 5)
			{
				trans.localPosition = vTo;
			}
			else if ((int)method < 15)
			{
				trans.localScale = vTo;
			}
			else if ((int)method < 20 && widget != null)
			{
				widget.alpha = alphaTo;
				if (alphaTo == 0f)
				{
					widget.alpha = alphaFrom;
					widget.gameObject.SetActive(false);
				}
			}
			if (callback != null)
			{
				callback();
			}
		}
	}

	/// <summary>
	/// Pool of finished entries, which GetNewAnimValues takes from before allocating.
	/// </summary>
	private static List<AnimValues> animCacheList = new List<AnimValues>();
	private static List<AnimValues> animList = new List<AnimValues>();

	/// <summary>
	/// Lets Update skip all work while no tween is running. Every StartAnim sets it, and it is
	/// recomputed whenever an entry is removed.
	/// </summary>
	private static bool needUpdate;
	public static UIAnimCenter instance;

	public static UIAnimCenter CreateAnimCenter()
	{
		if (UIRoot.list.Count > 0)
		{
			return UIRoot.list[0].gameObject.AddComponent<UIAnimCenter>();
		}
		return null;
	}
	/// <summary>
	/// Drops every running tween without applying end values or running callbacks. Entries go to
	/// the pool only when needUpdate is set.
	/// </summary>
	public static void Clear()
	{
		if (needUpdate)
		{
			animCacheList.AddRange(animList);
			needUpdate = false;
		}
		animList.Clear();
	}

	/// <summary>
	/// Returns the existing entry for the same ID and transform, so a second StartAnim on that pair
	/// replaces the first tween instead of running two.
	/// </summary>
	public static AnimValues GetNewAnimValues(int instID, Transform trans)
	{
		if (instance == null)
		{
			instance = UIAnimCenter.CreateAnimCenter();
		}
		AnimValues result = null;
		foreach (AnimValues item in animList)
		{
			if (item.instID == instID && item.trans == trans)
			{
				result = item;
				break;
			}
		}
		if (result == null)
		{
			if (animCacheList.Count > 0)
			{
				result = animCacheList[0];
				animCacheList.RemoveAt(0);
			}
			else
			{
				result = new AnimValues();
			}
			result.instID = instID;
			result.trans = trans;
			animList.Add(result);
		}
		return result;
	}

	/// <summary>
	/// Animates from current values. For methods 5 to 10, scale grows from zero to the current
	/// scale. Otherwise from and to both take the current position or scale, so nothing visibly
	/// moves.
	/// </summary>
	public static void StartAnim(int instID, Transform trans, CurveMethod method, float duration = 0.2f, VoidDelegate callback = null, bool isloop = false)
	{
		AnimValues newValues = GetNewAnimValues(instID, trans);
		newValues.method = method;
		// Only negative durations become 0.1. A zero duration is kept and gives an infinite
		// timerFactor, and the first Update then ends the tween at once because timer 0 >=
		// duration 0.
		if (duration < 0)
		{
			duration = 0.1f;
		}
		newValues.duration = duration;
		newValues.timerFactor = 1 / duration;
		newValues.timer = 0;
		newValues.callback = callback;
		needUpdate = true;
		newValues.isLoop = isloop;
		if ((int)method < 5)
		{
			newValues.vFrom = newValues.vTo = trans.localPosition;
		}
		else if ((int)method <= 10)
		{
			newValues.vFrom = Vector3.zero;
			newValues.vTo = trans.localScale;
			newValues.StartAnim();
		}
		else
		{
			newValues.vFrom = newValues.vTo = trans.localScale;
		}
	}
	public static void StartAnim(int instID, Transform trans, Vector3 to, CurveMethod method, float duration = 0.2f, VoidDelegate callback = null, bool isloop = false)
	{
		AnimValues newValues = GetNewAnimValues(instID, trans);
		if (duration < 0)
		{
			duration = 0.1f;
		}
		newValues.duration = duration;
		newValues.timerFactor = 1 / duration;
		newValues.timer = 0;
		newValues.method = method;
		newValues.callback = callback;
		needUpdate = true;
		// Below 5 the tween runs from the current position, otherwise from the current scale, to
		// the given value.
		newValues.vFrom = (int)method < 5 ? trans.localPosition : trans.localScale;
		newValues.vTo = to;
		newValues.isLoop = isloop;
	}

	public static void StartAnim(int instID, Transform trans, Vector3 from, Vector3 to, CurveMethod method, float duration = 0.2f, VoidDelegate callback = null, bool isloop = false)
	{
		AnimValues newValues = GetNewAnimValues(instID, trans);
		if (duration < 0)
		{
			duration = 0.1f;
		}
		newValues.duration = duration;
		newValues.timerFactor = 1 / duration;
		newValues.timer = 0;
		newValues.method = method;
		newValues.callback = callback;
		needUpdate = true;
		newValues.vFrom = from;
		newValues.vTo = to;
		newValues.isLoop = isloop;
		newValues.StartAnim();
	}

	/// <summary>
	/// Alpha tween; ExpressionAndTextCtrl uses it with 0 to 1 and Alpha_EaseIn to fade sprites in.
	/// </summary>
	public static void StartAnim(int instID, Transform trans, float alphaForm, float alphaTo, CurveMethod method, float duration = 0.2f, VoidDelegate callback = null, bool isloop = false)
	{
		AnimValues newValues = GetNewAnimValues(instID, trans);
		if (duration < 0)
		{
			duration = 0.1f;
		}
		newValues.duration = duration;
		newValues.timerFactor = 1 / duration;
		newValues.timer = 0;
		newValues.method = method;
		newValues.callback = callback;
		needUpdate = true;
		newValues.alphaFrom = alphaForm;
		newValues.alphaTo = alphaTo;
		newValues.isLoop = isloop;
		newValues.StartAnim();
	}
	
	/// <summary>
	/// Clears each callback before stopping, so stopped tweens snap to their end value without
	/// notifying. Looping entries are restarted rather than removed.
	/// </summary>
	public static void StopAnim(int instID)
	{
		for (int i = animList.Count - 1; i >= 0; --i)
		{
			if (animList[i].instID == instID)
			{
				animList[i].callback = null;
				StopAnimByIndex(i);
			}
		}
	}

	public static void StopAnimByIndex(int index)
	{
		AnimValues av = animList[index];
		if (av.isLoop)
		{
			av.timer = 0;
			av.StartAnim();
		}
		else
		{
			animList.RemoveAt(index);
			animCacheList.Add(av);
			av.StopAnim();
			needUpdate = animList.Count > 0;
		}
	}

	/// <summary>
	/// Steps through the list in reverse, so StopAnimByIndex can remove the current entry without
	/// skipping another.
	/// </summary>
	private void Update()
	{
		if (needUpdate)
		{
			for (int i = animList.Count - 1; i >= 0; --i)
			{
				if (animList[i].UpdateAnim(Main.standardDeltaTime))
				{
					StopAnimByIndex(i);
				}
			}
		}
	}

	public static void ResetAnim(int instID)
	{
		for(int i = animList.Count - 1; i >= 0; i--)
		{
			if (animList[i].instID == instID)
			{
				ResetAnimByIndex(i);
			}
		}
	}

	/// <summary>
	/// Unlike StopAnimByIndex, this puts the start value back after StopAnim has applied the end
	/// value and fired the callback. Entries with a null transform stay in the list.
	/// </summary>
	private static void ResetAnimByIndex(int idx)
	{
		AnimValues av = animList[idx];
		if (av.trans == null)
		{
			return;
		}
		if (av.isLoop)
		{
			av.timer = 0;
			av.StartAnim();
		}
		else
		{
			animList.RemoveAt(idx);
			animCacheList.Add(av);
			av.StopAnim();
			if ((int)av.method < 5)
			{
				av.trans.localPosition = av.vFrom;
			}
			else if ((int)av.method < 15)
			{
				av.trans.localScale = av.vFrom;
			}
			else if ((int)av.method < 20 && av.widget != null)
			{
				av.widget.alpha = av.alphaFrom;
			}
			needUpdate = animList.Count > 0;
		}
	}
}

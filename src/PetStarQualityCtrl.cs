/*
 * Shows pet stars as two parallel lists of slots and yellow stars. SetStar sets how many of each
 * are visible. SetNewStar pops in one yellow star with a scale tween and, when a function tween
 * fires, plays a burst effect and runs the stored callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetStarQualityCtrl : MonoBehaviour
{
	public List<GameObject> starList;

	public List<GameObject> yellowStarList;

	public UIParticleEffect starEffect;

	public bool test;

	private VoidDelegate playOverCallBack;

	/// <summary>
	/// Counts above a list's length show the whole list, and zero or negative counts hide it. For
	/// example, (3, 5) shows 3 yellow stars over 5 slots.
	/// </summary>
	public void SetStar(int yellowCount, int totalCount)
	{
		for (int i = 0; i < this.yellowStarList.Count; i++)
		{
			this.yellowStarList[i].SetActive(i < yellowCount);
		}
		for (int j = 0; j < this.starList.Count; j++)
		{
			this.starList[j].SetActive(j < totalCount);
		}
	}

	public void SetNewStar(int starIndex, VoidDelegate callBack = null)
	{
		// An index of 0 or below skips the animation and runs the callback at once, so the star at
		// index 0 never pops in.
		if (starIndex > 0)
		{
			this.yellowStarList[starIndex].gameObject.SetActive(true);
			// The star starts at 8 times its size and shrinks to normal size over 0.15 seconds.
			// The burst effect is moved onto the matching slot.
			this.yellowStarList[starIndex].transform.localScale = Vector3.one * 8f;
			this.starEffect.transform.localPosition = this.starList[starIndex].transform.localPosition;
			TweenScale.Begin(this.yellowStarList[starIndex].gameObject, 0.15f, Vector3.one);
			TweenFunction.Begin(this.yellowStarList[starIndex].gameObject, 0.15f, new TweenFunction.handlefunc(this.StarPlayOver));
			// The callback is stored after the tweens begin, and StarPlayOver reads it when the
			// function tween fires. A second call before then replaces the first callback.
			this.playOverCallBack = callBack;
		}
		else if (callBack != null)
		{
			callBack();
		}
	}

	private void StarPlayOver()
	{
        starEffect.Play(0.15f, () => starEffect.Stop(false));

        if (this.playOverCallBack != null)
		{
			this.playOverCallBack();
		}
	}
}

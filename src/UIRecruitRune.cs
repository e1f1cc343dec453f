/*
 * Toggles a rune between its normal and select objects. LightRune with a positive delay lights it,
 * and Update turns it off once delay seconds have counted down. Every enable starts unselected.
 */
using UnityEngine;

public class UIRecruitRune : MonoBehaviour
{
	public GameObject normal;
	public GameObject select;
	public int runeIndex;
	public bool selected;

	private float lightTime;
	private bool autoClose = false;

	void OnEnable()
	{
		BeSelected (false);
	}

	void Update()
	{
		if (autoClose)
		{
			lightTime -= Time.deltaTime;
			if (lightTime <= 0f)
			{
				BeSelected (false);
			}
		}
	}

	public void LightRune(bool state, float delay = 0f)
	{
		if (state)
		{
			if (delay > 0f)
			{
				autoClose = true;
			}
			lightTime = delay;
			// Lighting an already lit rune only refreshes its timer values.
			if (!selected)
			{
				BeSelected (state);
			}
		}
		else
		{
			if (selected)
			{
				BeSelected (state);
			}
		}
	}

	public void BeSelected(bool state)
	{
		selected = state;
		if (normal != null)
		{
			normal.SetActive (!state);
		}
		// normal is optional; select is used without a null check.
		select.SetActive (state);
		// Turning off always clears the auto-close timer.
		if(!state)
		{
			autoClose = false;
			lightTime = 0f;
		}
	}

	public void OnClick()
	{
		BeSelected (!selected);
	}

}

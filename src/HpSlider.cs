/*
 * Screen-space bar that follows an owner object. ShowSlider attaches the bar and sets its value,
 * LateUpdate tracks the owner, and HideSlider returns the bar to HpSliderMgr once the owner is
 * gone or inactive.
 */
using UnityEngine;

public class HpSlider : HpSliderBase
{
	public GameObject owner;

	public ESliderType type;

	public UILabel valueLabel;

	private bool show;

	public float yOffset = 100f;

	private void LateUpdate()
	{
		if (this.show)
		{
			if (this.owner != null && this.owner.activeInHierarchy)
			{
				this.SetPosition(this.owner);
			}
			else
			{
				this.HideSlider();
			}
		}
	}

	private void SetPosition(GameObject obj)
	{
		if (obj != null)
		{
			// A point yOffset above the owner is converted from world to screen with the main
			// camera, then back into the UI camera's world space at z 0; the scale follows the
			// current zoom.
			Vector3 position = new Vector3(obj.transform.position.x, obj.transform.position.y + this.yOffset, obj.transform.position.z);
			Vector3 screenPos = Camera.main.WorldToScreenPoint(position);
			Vector3 uiPos = HpSliderBase.uiCamera.ScreenToWorldPoint(screenPos);
			uiPos.z = 0f;
			base.transform.position = uiPos;
			base.transform.localScale = Vector3.one * UIScreenBackgroundDrag.curZoom;
		}
	}

	public void HideSlider()
	{
		this.show = false;
		HpSliderMgr.Recycle(this);
		base.gameObject.SetActive(false);
		this.owner = null;
	}

	public void ShowSlider(GameObject obj, float value, float offsetY, string text = null)
	{
		base.gameObject.SetActive(true);
		this.owner = obj;
		this.show = true;
		this.yOffset = offsetY;
		// When the value is unchanged, the label keeps its old text even if new text was passed.
		if (base.curValue == value)
		{
			return;
		}
		if (this.valueLabel != null)
		{
			this.valueLabel.text = text;
		}
		this.SetPercent(value);
	}
}

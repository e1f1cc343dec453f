/*
 * Draws an animated value bar of up to 120, split into two layers of 60, each layer made of
 * 10-unit cells. SetValue sets the target and maximum and places the thumb. Update then moves the
 * shown value toward the target at 40 units per second of unscaled time through SetCurShow.
 * SetCurShow resizes the foreground and background sprites and swaps their sprite names once the
 * value passes 60.
 */
using UnityEngine;

public class SliderEffectCtrl : MonoBehaviour
{
	private void Awake()
	{
		this.fullWidth = this.uiForeground.width;
		// Width of one 10-unit cell when the full foreground spans 60 units; a width of 300 gives
		// 50, and integer division drops any remainder.
		this.unitWidthOfForeground = this.fullWidth * 10 / 60;
		this.unitHeightOfForeground = this.uiForeground.GetAtlasSprite().height;
		this.startPosOfThumb = this.uiThumb.transform.localPosition;
	}

	private void Update()
	{
		if (this.isChanging)
		{
			float diff = this.curValue - this.curShowValue;
			// Unscaled time keeps the bar moving while the game is paused or slowed; at 0.02 s per
			// frame the step is 0.8.
			float step = 40f * Time.unscaledDeltaTime;
			if (diff > 0f)
			{
				if (step > diff)
				{
					this.SetCurShow(this.curValue);
					this.isChanging = false;
				}
				else
				{
					this.SetCurShow(this.curShowValue + step);
				}
			}
			else if (step >= -diff)
			{
				// This branch also catches a diff of zero, so a target equal to the shown value
				// ends the animation at once.
				this.SetCurShow(this.curValue);
				this.isChanging = false;
			}
			else
			{
				this.SetCurShow(this.curShowValue - step);
			}
		}
	}

	public void SetCurShow(float value)
	{
		this.curShowValue = value;
		int bgWidth = 0;
		// Above 60 the second layer is drawn: with a unit of 50, a value of 75 becomes 15, giving
		// a 75-pixel foreground over a full 300-pixel background.
		if (value > 60f)
		{
			value -= 60f;
			this.uiForeground.spriteName = "nuqi_2";
			this.uiForegroundBg.spriteName = "nuqi";
			bgWidth = this.unitWidthOfForeground * 60 / 10;
		}
		else
		{
			this.uiForeground.spriteName = "nuqi";
			this.uiForegroundBg.spriteName = "nuqi_01";
			// At 60 or below the background marks the current maximum, e.g. a maximum of 30 gives
			// 150 pixels.
			bgWidth = this.unitWidthOfForeground * this.maxShowValue / 10;
		}
		this.uiForeground.SetDimensions((int)(this.unitWidthOfForeground * value / 10f), this.unitHeightOfForeground);
		this.uiForegroundBg.SetDimensions(bgWidth, this.unitHeightOfForeground);
	}

	public void SetValue(int curMp, int maxMp, bool now = false)
	{
		// Only the upper end is clamped; negative values pass through.
		if (curMp > 120)
		{
			curMp = 120;
		}
		// The thumb moves only when the maximum changes; a maximum of 0 hides it.
		if (this.maxShowValue != maxMp)
		{
			this.maxShowValue = maxMp;
			if (this.maxShowValue == 0)
			{
				this.uiThumb.gameObject.SetActive(false);
			}
			else
			{
				this.uiThumb.gameObject.SetActive(true);
			}
			int thumbOffset = this.unitWidthOfForeground * this.maxShowValue / 10;
			// The offset pushes away from the origin along the start x direction, e.g. start x
			// -10, maximum 60 and unit 50 give x -310.
			if (this.startPosOfThumb.x > 0f)
			{
				this.uiThumb.transform.localPosition = new Vector3(this.startPosOfThumb.x + thumbOffset, this.startPosOfThumb.y, this.startPosOfThumb.z);
			}
			else
			{
				this.uiThumb.transform.localPosition = new Vector3(this.startPosOfThumb.x - thumbOffset, this.startPosOfThumb.y, this.startPosOfThumb.z);
			}
		}
		this.curValue = curMp;
		// With now set the bar jumps to the value and any running animation stops.
		if (now)
		{
			this.SetCurShow(curMp);
			this.isChanging = false;
		}
		else
		{
			this.isChanging = true;
		}
	}

	public const int VALUE_MAX = 120;

	public const int VALUE_MAX_CELL = 60;

	public const int VALUE_PER_CELL = 10;

	public const float CHANGE_SLIDER_SPEED = 40f;

	public const float CHANGE_ALPHA_SPEED = 0.5f;

	public const float changeHeight = 0.1f;

	public const string PVP_NUQI_YELLOW = "nuqi";

	public const string PVP_NUQI_BROWN = "nuqi_01";

	public const string PVP_NUQI_RED = "nuqi_2";

	public UISprite uiForeground;

	public UISprite uiForegroundBg;

	public UISprite uiBackground;

	public UISprite uiThumb;

	private int fullWidth;

	private int unitWidthOfForeground;

	private int unitHeightOfForeground;

	private Vector3 startPosOfThumb;

	private float curValue;

	private float curShowValue;

	private int maxShowValue;

	private bool isChanging;
}

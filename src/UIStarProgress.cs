/*
 * Shows a star progress bar whose three stars light up at fixed fractions of the bar. Awake reads
 * the star 2 and star 3 thresholds from constants stored in ten-thousandths and places those stars
 * at the same fraction of the bar's width. SetProgress lights each star whose threshold is
 * strictly exceeded and resizes the bar to match the fraction.
 */
using UnityEngine;

public class UIStarProgress : MonoBehaviour {
	/// <summary>
	/// 星星图片名称
	/// </summary>
	private const string STAR_LIGHT = "star_normal";
	private const string STAR_DARK = "star_gray";

	/// <summary>
	/// 进度条
	/// </summary>
	public UISprite sprProgress;
	/// <summary>
	/// 星星1
	/// </summary>
	public UISprite sprStar1;
	/// <summary>
	/// 星星2
	/// </summary>
	public UISprite sprStar2;
	/// <summary>
	/// 星星3
	/// </summary>
	public UISprite sprStar3;
	/// <summary>
	/// 进度条最小的宽度
	/// </summary>
	private int progressWidthMin;
	/// <summary>
	/// 进度条总长度
	/// </summary>
	private int progressWidth;
	/// <summary>
	/// 星星2出现的位置
	/// </summary>
	private float star2;
	/// <summary>
	/// 星星3出现的位置
	/// </summary>
	private float star3;

	void Awake()
	{
		// Without a bar sprite Awake stops here and both thresholds stay 0.
		if (sprProgress == null)
		{
			return;
		}

		progressWidthMin = sprProgress.minWidth;
		progressWidth = sprProgress.width;
		constantTemplateVO cVO = StaticDataCenter.GetConstVO();
		// Ten-thousandths to fraction, e.g. 5000 gives 0.5, and on a 400-wide bar star 2 sits at x
		// 200.
		star2 = cVO.eliteBattleTimeStar2 * 1f / 10000;
		star3 = cVO.eliteBattleTimeStar3 * 1f / 10000;

		sprStar1.transform.localPosition = new Vector3(0, 0, 0);
		sprStar2.transform.localPosition = new Vector3(star2 * progressWidth, 0, 0);
		sprStar3.transform.localPosition = new Vector3(star3 * progressWidth, 0, 0);
	}

	/// <summary>
	/// 设置进度触发
	/// </summary>
	/// <param name="progress">进度</param>
	public void SetProgress(float progress)
	{
		// Progress of 0 or less hides the bar and darkens all three stars.
		sprProgress.gameObject.SetActive(progress > 0);
		sprStar1.spriteName = progress > 0 ? STAR_LIGHT : STAR_DARK;
		sprStar2.spriteName = progress > star2 ? STAR_LIGHT : STAR_DARK;
		sprStar3.spriteName = progress > star3 ? STAR_LIGHT : STAR_DARK;
		int width = (int)(progress * progressWidth);
		// Widths under the sprite's minimum width read in Awake use Simple drawing, others use
		// Sliced; e.g. progress 0.6 on a 400-wide bar gives 240.
		if (width < progressWidthMin)
		{
			sprProgress.type = UIBasicSprite.Type.Simple;
		}
		else
		{
			sprProgress.type = UIBasicSprite.Type.Sliced;
		}
		sprProgress.width = width;
	}
} // end class

/*
 * Animates one tree button's icon height: ForwardAnim grows it from 252 to 300 and ReverseAnim
 * shrinks it back, each over 0.2 seconds. Update drives both from a shared timer and two direction
 * flags. A click starts a shrink, then sends OnClickMoneyTreeBtnCtrl with this component to
 * handleObject. A receiver that then calls ForwardAnim clears the reverse flag, so its call wins.
 */
using UnityEngine;

/// <summary>
/// 金矿树左侧菜单脚本
/// </summary>
public class UIMoneyTreeBtnAnimCtrl : MonoBehaviour
{
	public UISprite treeBtnIcon;
	public UILabel lblActive;
	public UILabel lblUnActive;
	
	public GameObject handleObject;
	private string clickFuncName = "OnClickMoneyTreeBtnCtrl";
	
	private bool isStartForwardAnim;
	private bool isStartReverseAnim;
	private float animTimer;
	
	private int startHeight = 252;
	private int endHeight = 300;
	private float animTotalTime = 0.2f;
	
	// 状态向前动画
	public void ForwardAnim()
	{
		animTimer = 0;
		isStartForwardAnim = true;
		isStartReverseAnim = false;
	}
	
	// 状态向后动画
	public void ReverseAnim()
	{
		animTimer = 0;
		isStartReverseAnim = true;
		isStartForwardAnim = false;
	}
	
	public void ResetAnim()
	{
		// Sets the height directly without touching the flags, so a tween that is still running
		// overrides it on the next frame.
		treeBtnIcon.height = startHeight;
	}
	
	private void Update()
	{
		// 向前动画
		if (isStartForwardAnim && !isStartReverseAnim)
		{
			animTimer += Time.deltaTime;
			float animScale = animTimer < animTotalTime ? animTimer/animTotalTime : 1;
			// Interpolates toward endHeight plus 20, so the icon overshoots. At 0.1 s it is 252 +
			// 68 × 0.5 = 286, and near 0.19 s it reaches 317. The frame on which the timer passes
			// 0.2 s snaps it to 300.
			float height = startHeight + (endHeight + 20 - startHeight) * animScale;
			treeBtnIcon.height = Mathf.CeilToInt(height);
			if (animTimer > animTotalTime)
			{
				isStartForwardAnim = false;
				treeBtnIcon.height = endHeight;
			}
		}
		// 向后动画
		if (isStartReverseAnim && !isStartForwardAnim)
		{
			animTimer += Time.deltaTime;
			float animScale = animTimer < animTotalTime ? animTimer/animTotalTime : 1;
			// At 0.1 s the height is 300 − 48 × 0.5 = 276; once the timer is past 0.2 s the height
			// is pinned to 252.
			float height = endHeight + (startHeight - endHeight) * animScale;
			treeBtnIcon.height = Mathf.CeilToInt(height);
			if (animTimer > animTotalTime)
			{
				isStartReverseAnim = false;
				treeBtnIcon.height = startHeight;
			}
		}
	}
	
    public void OnClick()
    {
        animTimer = 0;
        isStartReverseAnim = true;
        handleObject.SendMessage(clickFuncName, this, SendMessageOptions.DontRequireReceiver);
    }
}
